namespace g
{
    /// <summary>
    /// The platform's icon ids; an icon's file is drawable/name under the program's folder.
    /// </summary>
    public static class ib
    {
        public static class drawable
        {
            public static int add = 0x01080100;
            public static int cancel = 0x01080101;
            public static int check = 0x01080102;
            public static int delete = 0x01080103;
            public static int download = 0x01080104;
            public static int favs = 0x01080105;
            public static int information = 0x01080106;
            public static int information2 = 0x01080107;
            public static int message = 0x01080108;
            public static int minus = 0x01080109;
            public static int outlet = 0x0108010A;
            public static int pause = 0x0108010B;
            public static int phone = 0x0108010C;
            public static int play = 0x0108010D;
            public static int questionmark = 0x0108010E;
            public static int refresh = 0x0108010F;
            public static int select = 0x01080110;
            public static int settings = 0x01080111;
        }
    }
}

/// <summary>
/// Constants of the program: masks of bytes (py) and bits (pu), the result code of a
/// screen that succeeded (pa), the codes of the messages its handlers pass (y, u, avq, q, w,
/// p, c, avr, o, d), the centred gravity (j, lc), the id of a dialog's option (qj), the menu
/// actions (Action2) and the kinds of the ad stand-in (fe).
/// </summary>
public static class lt
{
    public static int py = 0xFF;
    public static int pu = 1;
    public static int pa = -1;
    public static int y = 2001;
    public static int u = 2002;
    public static int avq = 2003;
    public static int q = 2004;
    public static int w = 2005;
    public static int p = 2006;
    public static int c = 2007;
    public static int avr = 2008;
    public static int o = 2009;
    public static int d = 2010;
    public static int j = 17;
    public static int lc = 17;
    public static int qj = 0x7F0F0001;

    /// <summary>
    /// The actions of the menus; an action's code is its number (ErrorLogger.q).
    /// </summary>
    public enum Action2
    {
        a = 1, c, cf, cj, cl, cn, cq, cw, h, i, ja, ji, jk, jn, jp, js, jt, l, m, qa, qe, qk, qm, qo, r, ry, w
    }

    /// <summary>
    /// A kind of the ad stand-in's parts (see RequestDispatcher).
    /// </summary>
    public class fe
    {
    }
}

using System;

namespace Utilities
{
    public class PayloadHelpers
    {
        static PayloadHelpers()
        {
            // Static constructor: the resolver runs once, before the first use of any helper in
            // this class. Nested classes repeat the call because their static constructors run on
            // their own, and touching a nested table does not trigger this one.
            ResourceLoader4.InitializeResolver();
        }

        internal static void DisposeContent<T0>(T0 content, short seed, char check) where T0 : System.Net.Http.HttpContent
        {
            // T0 is a reference type, so a null content throws NullReferenceException here. After
            // this call the content and its underlying stream must not be read again.
            content.Dispose();
        }

        internal static void ApplyFlag<T0>(T0 item, bool value, short seed, short check) where T0 : g.ChildItem
        {
            item.rr(value);
        }

        internal static y.lq FetchHandle<T0>(T0 owner, short seed, int check) where T0 : g.CommandOwner
        {
            object handle = owner.bk();
            // 'as' yields null instead of throwing when the handle is not a y.lq, so callers must
            // check the result for null.
            return handle as y.lq;
        }

        internal static void ReleaseHandle<T0>(T0 request, int seed, short check) where T0 : g.Request
        {
            request.gs();
        }

        internal static void WriteXmlObject<T0, T1, T2>(T2 serializer, T0 stream, T1 value, int seed, short check)
            where T0 : System.IO.Stream
            where T2 : System.Runtime.Serialization.XmlObjectSerializer
        {
            // Writes one complete serialized object at the stream's current position. The stream
            // is left open and not rewound, so a caller reading it back must reset Position
            // itself.
            serializer.WriteObject(stream, value);
        }

        internal static int PeekChar<T0>(T0 reader, short seed, short check) where T0 : System.IO.TextReader
        {
            // Returns -1 at end of input, or when the reader cannot peek, without consuming a
            // character. Callers must treat -1 as "no character" and not as a code point.
            return reader.Peek();
        }

        internal static void AttachControl<T0, T1>(T1 target, T0 control, int x, int y, int seed, short check)
            where T0 : System.Windows.Forms.Control
            where T1 : g.IResizable
        {
            // Forwards the control and its x, y coordinates unchanged, with no bounds or null
            // checks here.
            target.mj(control, x, y);
        }

        internal static void WriteByteValue<T0>(T0 stream, byte value, short seed, short check) where T0 : System.IO.Stream
        {
            // Throws NotSupportedException if the stream cannot write, and ObjectDisposedException
            // once it is closed.
            stream.WriteByte(value);
        }

        internal static void FlushWriter<T0>(T0 job, short seed, short check) where T0 : y.Job
        {
            // Forwards straight to the job. Ordering relative to other writes on the same job is
            // left to the caller.
            job.w();
        }

        internal static string ReadString<T0>(T0 value, int seed, int check) where T0 : class
        {
            // Both casts are explicit. A value that is not a string throws InvalidCastException
            // before q is called, and a result of q that is not a string throws on return. A null
            // value passes through both casts as null.
            System.IComparable<string> result = global::y.Context2.q((string)(object)value);
            return (string)(object)result;
        }

        public static class ActionIds
        {
            public static int action_search;

            public static int toolbar;

            static ActionIds()
            {
                ResourceLoader4.InitializeResolver();
                // These are negative placeholders outside the 0x7F range. drawable reuses the same
                // numbers (-11111, -11112), so ids are unique only within one table and must never
                // be compared across tables.
                action_search = -11111;
                toolbar = -11112;
            }
        }

        public static class drawable
        {
            public static int geturl;

            public static int empty;

            public static int folder;

            /// <summary>
            /// geturl, empty and folder take -11111 to -11113. They share -11111 and -11112 with
            /// ActionIds.
            /// </summary>
            static drawable()
            {
                ResourceLoader4.InitializeResolver();
                geturl = -11111;
                empty = -11112;
                folder = -11113;
            }
        }

        public static class ResourceIds
        {
            public static int ResourceIdL;
            public static int ResourceIdV;
            public static int ResourceIdB;
            public static int ResourceIdT;
            public static int ResourceIdO;
            public static int ResourceIdG;
            public static int ResourceIdY;
            public static int ResourceIdU;
            public static int ResourceIdF;
            public static int ResourceIdD;
            public static int ResourceIdC;
            public static int ResourceIdX;
            public static int ResourceIdM;
            public static int ResourceIdH;
            public static int ResourceIdQ;
            public static int ResourceIdJ;
            public static int ResourceIdR;
            public static int ResourceIdI;
            public static int ResourceIdW;
            public static int ResourceIdS;
            public static int ResourceIdA;
            public static int ResourceIdP;
            public static int ResourceIdE;
            public static int ResourceIdK;
            public static int ResourceIdN;
            public static int ResourceIdZ;
            public static int ResourceIdVl;
            public static int ResourceIdVv;
            public static int ResourceIdVb;
            public static int ResourceIdVt;
            public static int ResourceIdVo;
            public static int ResourceIdVg;
            public static int ResourceIdVy;
            public static int ResourceIdVu;
            public static int ResourceIdVf;
            public static int ResourceIdVd;
            public static int ResourceIdVc;
            public static int ResourceIdVx;
            public static int ResourceIdVm;
            public static int ResourceIdVh;
            public static int ResourceIdVq;
            public static int ResourceIdVj;
            public static int ResourceIdVr;
            public static int ResourceIdVi;
            public static int ResourceIdVw;
            public static int ResourceIdVs;
            public static int ResourceIdVa;
            public static int ResourceIdVp;
            public static int ResourceIdVe;
            public static int ResourceIdVk;
            public static int ResourceIdVn;
            public static int ResourceIdVz;
            public static int ResourceIdBl;
            public static int ResourceIdBv;
            public static int ResourceIdBb;
            public static int ResourceIdBt;
            public static int ResourceIdBo;
            public static int ResourceIdBg;
            public static int ResourceIdBy;
            public static int ResourceIdBu;
            public static int ResourceIdBf;
            public static int ResourceIdBd;
            public static int ResourceIdBc;
            public static int ResourceIdBx;
            public static int ResourceIdBm;
            public static int ResourceIdBh;
            public static int ResourceIdBq;
            public static int ResourceIdBj;
            public static int ResourceIdBr;
            public static int ResourceIdBi;
            public static int ResourceIdBw;
            public static int ResourceIdBs;
            public static int ResourceIdBa;
            public static int ResourceIdBp;
            public static int ResourceIdBe;
            public static int ResourceIdBk;
            public static int ResourceIdBn;
            public static int ResourceIdBz;
            public static int ResourceIdTl;
            public static int ResourceIdTv;
            public static int ResourceIdTb;
            public static int ResourceIdTt;
            public static int ResourceIdTo;
            public static int ResourceIdTg;
            public static int ResourceIdTy;
            public static int ResourceIdTu;
            public static int ResourceIdTf;
            public static int ResourceIdTd;
            public static int ResourceIdTc;
            public static int ResourceIdTx;
            public static int ResourceIdTm;
            public static int ResourceIdTh;
            public static int ResourceIdTq;
            public static int ResourceIdTj;
            public static int ResourceIdTr;
            public static int ResourceIdTi;
            public static int ResourceIdTw;
            public static int ResourceIdTs;
            public static int ResourceIdTa;
            public static int ResourceIdTp;
            public static int ResourceIdTe;
            public static int ResourceIdTk;
            public static int ResourceIdTn;
            public static int ResourceIdTz;
            public static int ResourceIdOl;
            public static int ResourceIdOv;
            public static int ResourceIdOb;
            public static int ResourceIdOt;
            public static int ResourceIdOo;
            public static int ResourceIdOg;
            public static int ResourceIdOy;
            public static int ResourceIdOu;
            public static int ResourceIdOf;
            public static int ResourceIdOd;
            public static int ResourceIdOc;
            public static int ResourceIdOx;
            public static int ResourceIdOm;
            public static int ResourceIdOh;
            public static int ResourceIdOq;
            public static int ResourceIdOj;
            public static int ResourceIdOr;
            public static int ResourceIdOi;
            public static int ResourceIdOw;
            public static int ResourceIdOs;
            public static int ResourceIdOa;
            public static int ResourceIdOp;
            public static int ResourceIdOe;
            public static int ResourceIdOn;
            public static int ResourceIdOz;
            public static int ResourceIdGl;
            public static int ResourceIdGv;
            public static int ResourceIdGb;
            public static int ResourceIdGt;
            public static int ResourceIdGo;
            public static int ResourceIdGg;
            public static int ResourceIdGy;
            public static int ResourceIdGu;
            public static int ResourceIdGf;
            public static int ResourceIdGd;
            public static int ResourceIdGc;
            public static int ResourceIdGx;
            public static int ResourceIdGm;

            static ResourceIds()
            {
                // The resolver is initialized before any field is assigned, so the first read of
                // any member of this class already runs after it. Assignments moved ahead of this
                // call would run before the resolver is ready.
                ResourceLoader4.InitializeResolver();
                // Every positive id here lies in 0x7F070000 (2131165184) to 0x7F0700C5
                // (2131165381). For example, 2131165367 minus 2131165184 gives entry 183 (0xB7) of
                // that block. Ids must stay unique inside the table, so check for a clash before
                // adding one.
                ResourceIdL = 2131165367;
                ResourceIdV = 2131165252;
                ResourceIdB = 2131165251;
                ResourceIdT = 2131165253;
                ResourceIdO = 2131165289;
                ResourceIdG = 2131165363;
                ResourceIdY = 2131165370;
                ResourceIdU = 2131165302;
                ResourceIdF = 2131165301;
                ResourceIdD = 2131165274;
                ResourceIdC = 2131165368;
                ResourceIdX = 2131165372;
                ResourceIdM = 2131165361;
                ResourceIdH = 2131165365;
                ResourceIdQ = 2131165366;
                ResourceIdJ = 2131165364;
                ResourceIdR = 2131165268;
                ResourceIdI = 2131165269;
                ResourceIdW = 2131165264;
                ResourceIdS = 2131165369;
                ResourceIdA = 2131165371;
                ResourceIdP = 2131165317;
                ResourceIdE = 2131165340;
                ResourceIdK = 2131165313;
                ResourceIdN = 2131165341;
                ResourceIdZ = 2131165186;
                ResourceIdVl = 2131165350;
                ResourceIdVv = 2131165337;
                ResourceIdVb = 2131165305;
                ResourceIdVt = 2131165320;
                ResourceIdVo = 2131165351;
                ResourceIdVg = 2131165338;
                ResourceIdVy = 2131165254;
                ResourceIdVu = 2131165376;
                ResourceIdVf = 2131165334;
                ResourceIdVd = 2131165373;
                ResourceIdVc = 2131165354;
                ResourceIdVx = 2131165285;
                ResourceIdVm = 2131165349;
                ResourceIdVh = 2131165311;
                ResourceIdVq = 2131165298;
                ResourceIdVj = 2131165314;
                ResourceIdVr = 2131165189;
                ResourceIdVi = 2131165188;
                ResourceIdVw = 2131165331;
                ResourceIdVs = 2131165187;
                ResourceIdVa = 2131165335;
                ResourceIdVp = 2131165309;
                ResourceIdVe = 2131165378;
                ResourceIdVk = 2131165347;
                ResourceIdVn = 2131165257;
                ResourceIdVz = 2131165345;
                ResourceIdBl = 2131165324;
                ResourceIdBv = 2131165299;
                ResourceIdBb = 2131165377;
                ResourceIdBt = 2131165255;
                ResourceIdBo = 2131165316;
                ResourceIdBg = 2131165318;
                ResourceIdBy = 2131165346;
                ResourceIdBu = 2131165258;
                ResourceIdBf = 2131165263;
                ResourceIdBd = 2131165306;
                ResourceIdBc = 2131165327;
                ResourceIdBx = 2131165360;
                ResourceIdBm = 2131165250;
                ResourceIdBh = 2131165270;
                ResourceIdBq = 2131165339;
                ResourceIdBj = 2131165343;
                ResourceIdBr = 2131165256;
                ResourceIdBi = 2131165300;
                ResourceIdBw = 2131165295;
                ResourceIdBs = 2131165359;
                ResourceIdBa = 2131165326;
                ResourceIdBp = 2131165280;
                ResourceIdBe = 2131165287;
                ResourceIdBk = 2131165288;
                ResourceIdBn = 2131165353;
                ResourceIdBz = 2131165355;
                ResourceIdTl = 2131165307;
                ResourceIdTv = 2131165290;
                ResourceIdTb = 2131165292;
                ResourceIdTt = 2131165278;
                ResourceIdTo = 2131165322;
                ResourceIdTg = 2131165323;
                ResourceIdTy = 2131165262;
                ResourceIdTu = 2131165261;
                ResourceIdTf = 2131165284;
                ResourceIdTd = 2131165283;
                ResourceIdTc = 2131165333;
                ResourceIdTx = 2131165381;
                ResourceIdTm = 2131165328;
                ResourceIdTh = 2131165375;
                ResourceIdTq = 2131165352;
                ResourceIdTj = 2131165282;
                ResourceIdTr = 2131165330;
                ResourceIdTi = 2131165272;
                ResourceIdTw = 2131165342;
                ResourceIdTs = 2131165348;
                ResourceIdTa = 2131165303;
                ResourceIdTp = 2131165265;
                ResourceIdTe = 2131165379;
                ResourceIdTk = 2131165362;
                ResourceIdTn = 2131165315;
                ResourceIdTz = 2131165357;
                ResourceIdOl = 2131165281;
                ResourceIdOv = 2131165356;
                ResourceIdOb = 2131165286;
                ResourceIdOt = 2131165308;
                ResourceIdOo = 2131165325;
                ResourceIdOg = 2131165260;
                ResourceIdOy = 2131165276;
                ResourceIdOu = 2131165271;
                ResourceIdOf = 2131165296;
                ResourceIdOd = 2131165332;
                ResourceIdOc = 2131165294;
                ResourceIdOx = 2131165310;
                ResourceIdOm = 2131165336;
                ResourceIdOh = 2131165297;
                ResourceIdOq = 2131165185;
                ResourceIdOj = 2131165184;
                ResourceIdOr = 2131165344;
                ResourceIdOi = 2131165319;
                ResourceIdOw = 2131165266;
                ResourceIdOs = 2131165267;
                ResourceIdOa = 2131165380;
                ResourceIdOp = 2131165329;
                ResourceIdOe = 2131165273;
                ResourceIdOn = 2131165358;
                ResourceIdOz = 2131165275;
                ResourceIdGl = 2131165291;
                ResourceIdGv = 2131165304;
                ResourceIdGb = 2131165312;
                ResourceIdGt = 2131165374;
                ResourceIdGo = 2131165321;
                ResourceIdGg = 2131165279;
                ResourceIdGy = 2131165293;
                // These six take negative values below zero so they can never match the positive
                // 0x7F07xxxx range above. Code that tests for a real resource id can check for a
                // value greater than zero.
                ResourceIdGu = -2001;
                ResourceIdGf = -2002;
                ResourceIdGd = -2003;
                ResourceIdGc = -2004;
                ResourceIdGx = -2005;
                ResourceIdGm = -2006;
            }
        }

        public static class RawResourceIds
        {
            /** <summary>aapt resource value: 0x7f050000</summary> */
            public static int eula;

            /** <summary>aapt resource value: 0x7f050001</summary> */
            public static int gtm_analytics;

            /** <summary>aapt resource value: 0x7f050002</summary> */
            public static int mimetypes;

            /// <summary>aapt resource value: 0x7f050003</summary>
            public static int mediareaderlicense;

            /// <summary>aapt resource value: 0x7f050004</summary>
            public static int sqlitenetplclicense;

            /// <summary>aapt resource value: 0x7f050004</summary>
            public static int sqlitenetwp8license;

            static RawResourceIds()
            {
                ResourceLoader4.InitializeResolver();
                // These values match the hex in the summaries. 0x7F050000 is 2131034112, and each
                // entry adds one up to 0x7F050004.
                eula = 2131034112;
                gtm_analytics = 2131034113;
                mimetypes = 2131034114; 
                mediareaderlicense = 2131034115;
                sqlitenetplclicense = 2131034116;
                // This field holds the same value as sqlitenetplclicense (2131034116, 0x7F050004),
                // so a lookup by id cannot tell the two apart. A reverse map from id to name keeps
                // only one of them.
                sqlitenetwp8license = 2131034116;
            }
        }
        
        /// <summary>
        /// Auto layout lets the runtime reorder fields. This struct must therefore not be marshaled
        /// to native code or read by byte offset.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct CacheSlot 
        {
            /// <summary>
            /// Version goes with Entry. Code that replaces Entry should update Version in the same
            /// step so readers can detect a stale slot.
            /// </summary>
            internal ConnectionPolicy Entry;
            internal int Version;
        }

        /// <summary>
        /// Auto layout applies here as well: the field order is not fixed in memory, so the struct
        /// is for managed use only.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto)]
        internal struct PendingCall 
        {
            internal y.Callback Owner;
            internal object Payload;
            /// <summary>
            /// The flag is separate from Payload, so a completed call may carry a null payload.
            /// Completion must be read from this field, not inferred from Payload.
            /// </summary>
            internal bool IsCompleted;
        }
    }
}

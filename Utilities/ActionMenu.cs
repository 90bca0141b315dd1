/*
 * Builds a host context's action menu, maps a chosen item back to a handler and implements the
 * handlers. Those handlers send text or commands to the host, open a choice dialog, or compare a
 * downloaded value with one parsed from host content. BuildMenuItems adds items keyed by
 * lt.Action2 values, several only when Accessor flags hold, and DispatchMenuAction compares an
 * item's code with the same values to pick a handler. ShowDeferredDialog hands ProcessAttachment
 * to a Worker, and ProcessAttachment stores parsed text on Accessor (avm, avn, avk, avl) before
 * opening dialogs through FormBuilder. Most methods move through numbered states, some of them
 * read from shared static tables that several methods also write back into. Dialog callbacks are
 * cached as delegates on CallbackHolder.
 */
namespace Utilities {

    internal sealed class ActionMenu
    {
        /// <summary>
        /// Assigned once, in the static constructor after InitializeResolver has run, from text
        /// built by ConnectionPolicy.BuildText.
        /// </summary>
        internal static readonly TextValue Fallback;

        /// <summary>
        /// Wraps Accessor.h through ConnectionPolicy.WrapEndpoint, casts the result to a column
        /// value and passes it to the host as a command of kind Command.r. The cast throws if
        /// WrapEndpoint returns something that is not a y.ColumnValue.
        /// </summary>
        internal static void SendStatus(g.HostContext context)
        {
            object status;
            status = ConnectionPolicy.WrapEndpoint<TextValue>(Accessor.h, 625, 546);
            context.ts(new y.Command(global::y.Command.r, (y.ColumnValue)status));
        }
        /// <summary>
        /// Forwards to SendNotice, which is reached from DispatchMenuAction when the item code
        /// equals lt.Action2.m.
        /// </summary>
        internal static void SendBasicNotice(g.HostContext context)
        {
            SendNotice(context);
        }
        /// <summary>
        /// Forwards to RunStateMachine, so the chosen message depends on the name
        /// FormBuilder.ResolveName returns for this context.
        /// </summary>
        internal static void StartStateMachine(g.HostContext context)
        {
            RunStateMachine(context);
        }
        /// <summary>
        /// Passes the fixed Accessor.asz value to ResourceCache.n for this context, with no choice
        /// made from the context's name.
        /// </summary>
        internal static void SendNotice(g.HostContext context)
        {
            ResourceCache.n(context, Accessor.asz);
        }
        /// <summary>
        /// Chooses the text to send to the host and passes it to ResourceCache.n. It starts from
        /// Accessor.ata, then compares the name from FormBuilder.ResolveName with a decoded string
        /// for each of four candidates (atb, m, l, w). A candidate replaces the message only when
        /// the name matches, the candidate is non-null and a copy of its value does not match a
        /// second decoded string. After atb or w is picked the loop goes straight to the send step.
        /// </summary>
        internal static void RunStateMachine(g.HostContext context)
        {
            // message holds the answer that is sent at the end; it stays Accessor.ata unless a
            // candidate check passes.
            System.IComparable<TextValue> message = default;
            object language = default;
            Flag result = default, isMatch = default;
            int state;
            // Local references to shared static tables; several transitions below take their next
            // state from entries in them instead of a constant.
            byte[] settingsBytes = ConnectionSettings.buffer;
            int[] offsets = PooledHttpClient.Offsets;
            char[] charTable = SessionFactory.CharTable;
            byte[] encoded = PooledHttpClient.StreamingContent.encodedBytes;
            byte[] comboTable = ComboPanel.Table;
            int[] indices = NodeWrapper.LookupIndices;
            int[] lookup = FormBuilder.Lookup;
            char[] lookupChars = ResourceLoader.LookupChars;
            // 17 is the entry state: it breaks out of the switch into the block that resolves the
            // name and tests the first candidate.
            state = 17;
            // Each pass dispatches on state to a labelled block; a block either sets state and
            // continues, or jumps to l60 to send the message. A value not listed in the switch
            // also falls through to the entry block.
            while (true) {
                switch (state) {
                    case 0:
                        goto l8;
                    case 1:
                        goto l20;
                    case 2:
                        goto l60;
                    case 3:
                        goto l25;
                    case 4:
                        goto l50;
                    case 5:
                        goto l19;
                    case 6:
                        goto l30;
                    case 7:
                        goto l31;
                    case 8:
                        goto l44;
                    case 9:
                        goto l0;
                    case 10:
                        goto l29;
                    case 11:
                        goto l24;
                    case 12:
                        goto l16;
                    case 13:
                        goto l46;
                    case 14:
                        goto l39;
                    case 15:
                        goto l4;
                    case 16:
                        goto l35;
                    case 17:
                        break;
                    case 18:
                        goto l34;
                    case 19:
                        goto l9;
                    case 20:
                        goto l45;
                    case 21:
                        goto l46;
                    case 22:
                        goto l40;
                    case 23:
                        goto l54;
                    case 24:
                        goto l14;
                    case 25:
                        goto l55;
                    case 26:
                        goto l15;
                    case 27:
                        goto l49;
                    case 28:
                        goto l13;
                    case 29:
                        goto l25;
                    case 30:
                        goto l59;
                    case 31:
                        goto l3;
                }
                // Default answer, used when none of the candidate checks below succeed.
                message = Accessor.ata;
                // The same name is compared against every candidate, so it is resolved only once
                // here.
                language = FormBuilder.ResolveName(context);
                // First candidate test: the name against a decoded string, with the two numeric
                // arguments passed through to ResolveValue.
                isMatch = NetworkHelpers2.ResolveValue<object, TextValue>(language as TextValue, Downloader.DecodeString(13L, 1, 568809664), 549, 584);
                // State 9 leads to l0, which decides whether the null and value checks for
                // Accessor.atb are folded into the match.
                state = 9;
                continue;
                // When EvaluateCondition holds, state 15 takes l4 and carries isMatch forward
                // unchanged; otherwise the next state comes from entry 361 of the settings table.
                l0:
                if (ControlHost.EvaluateCondition(isMatch, 'Ϊ', 995))
                {
                    goto l2;
                }
                int next1 = settingsBytes[361] - 22;
                l1:
                state = next1;
                continue;
                l2:
                next1 = 15;
                goto l1;
                // Combines the match with whether Accessor.atb is non-null, so a missing candidate
                // cannot be chosen on this path.
                l3:
                Flag flag1 = ResponseHelper.IntersectBits(isMatch, LookupException.ToFlag((object)Accessor.atb != null, 51, 50), 833, '͗');
                goto l5;
                l4:
                flag1 = isMatch;
                // result keeps the combined flag; EvaluateCondition then picks either l9 (state
                // 19, carry result forward) or l8 (state 0, add the value comparison).
                l5:
                result = flag1;
                if (ControlHost.EvaluateCondition(result, 'ϒ', 923))
                {
                    goto l7;
                }
                int next2 = 0;
                l6:
                state = next2;
                continue;
                l7:
                next2 = 19;
                goto l6;
                // Adds the condition that atb's entry, fetched through HexConverter, does not
                // match a decoded string; Negate inverts the comparison before it is intersected
                // with result.
                l8:
                Flag flag2 = ResponseHelper.IntersectBits(result, ProcessingService.Negate(NetworkHelpers2.ResolveValue<object, TextValue>(HexConverter.FetchEntry<TextValue>(Accessor.atb, '˳', 646), StringDecryptor.DecodeString(8, 331856304, 5L, null), 267, 358), '\u0013', ';'), 332, 'Ś');
                goto l10;
                l9:
                flag2 = result;
                // A passing flag picks state 28 (l13, choose atb); a failing one picks state 26
                // (l15, test the next candidate).
                l10:
                if (!TextLoader.CheckFlag(flag2, 'Ƿ', 'Ǜ'))
                {
                    goto l12;
                }
                int next3 = 28;
                l11:
                state = next3;
                continue;
                l12:
                next3 = 26;
                goto l11;
                // atb becomes the answer; l14 then sets state 2, which jumps to l60 and sends it.
                l13:
                message = Accessor.atb;
                l14:
                state = 2;
                continue;
                // Second candidate test: the same resolved name against another decoded string,
                // followed by the same shape of checks for Accessor.m.
                l15:
                isMatch = NetworkHelpers2.ResolveValue<object, TextValue>(language as TextValue, Helpers.LookupTable.DecodeText(typeof(ViewRenderer.fz), 0, 969720111), 551, 586);
                state = 12;
                continue;
                // When EvaluateCondition holds, state 1 takes l20 and carries isMatch forward;
                // otherwise the next state comes from entry 13 of the offsets table.
                l16:
                if (ControlHost.EvaluateCondition(isMatch, 'ǒ', 411))
                {
                    goto l18;
                }
                int next4 = offsets[13] - 35599;
                l17:
                state = next4;
                continue;
                l18:
                next4 = 1;
                goto l17;
                // Folds in whether Accessor.m is non-null, just as l3 does for atb.
                l19:
                Flag flag3 = ResponseHelper.IntersectBits(isMatch, LookupException.ToFlag((object)Accessor.m != null, 422, 423), 24, '\u000E');
                goto l21;
                l20:
                flag3 = isMatch;
                l21:
                result = flag3;
                if (ControlHost.EvaluateCondition(result, '£', 234))
                {
                    goto l23;
                }
                int next5 = charTable[157] - 35361;
                l22:
                state = next5;
                continue;
                l23:
                next5 = encoded[546] - 31;
                goto l22;
                // Adds the condition that m's fetched entry does not match a decoded string.
                l24:
                Flag flag4 = ResponseHelper.IntersectBits(result, ProcessingService.Negate(NetworkHelpers2.ResolveValue<object, TextValue>(HexConverter.FetchEntry<TextValue>(Accessor.m, 'ϗ', 930), StringDecryptor.DecodeString(7, 331856319, 12L, null), 914, 1023), 'ȡ', 'ȉ'), 169, '¿');
                goto l26;
                l25:
                flag4 = result;
                l26:
                if (!TextLoader.CheckFlag(flag4, '̋', '̧'))
                {
                    goto l28;
                }
                // A passing flag takes a state computed as the difference of two encoded-table
                // entries; a failing flag takes state 6 (l30, the third candidate).
                int next6 = encoded[94] - encoded[184];
                l27:
                state = next6;
                continue;
                l28:
                next6 = 6;
                goto l27;
                // m becomes the answer; the state that follows is the difference of two
                // encoded-table entries.
                l29:
                message = Accessor.m;
                state = encoded[124] - encoded[59];
                continue;
                // Third candidate test, for Accessor.l; here language is cast directly, so a value
                // that is not a TextValue throws instead of becoming null.
                l30:
                isMatch = NetworkHelpers2.ResolveValue<object, TextValue>((TextValue)language, Downloader.DecodeString(12L, 6, 568809666), 448, 429);
                state = 7;
                continue;
                l31:
                if (ControlHost.EvaluateCondition(isMatch, 'ȕ', 604))
                {
                    goto l33;
                }
                int next7 = offsets[191] - 25863;
                l32:
                state = next7;
                continue;
                l33:
                next7 = 16;
                goto l32;
                // Folds in whether Accessor.l is non-null before the value comparison.
                l34:
                Flag flag5 = ResponseHelper.IntersectBits(isMatch, LookupException.ToFlag((object)Accessor.l != null, 980, 981), 933, 'γ');
                goto l36;
                l35:
                flag5 = isMatch;
                l36:
                result = flag5;
                // A true result takes state 14 (l39, add the value comparison); a false one takes
                // a state derived from the offsets table.
                if (!(bool)result)
                {
                    goto l38;
                }
                int next8 = 14;
                l37:
                state = next8;
                continue;
                l38:
                next8 = offsets[313] - 40428;
                goto l37;
                // Compares a copy of l, made by Duplicate, with a decoded string and keeps result
                // only if they differ.
                l39:
                Flag flag6 = result & !Accessor.l.Duplicate().ConvertTo((object)StringDecryptor.DecodeString(4, 331856316, 9L, null));
                goto l41;
                l40:
                flag6 = result;
                l41:
                if (!(bool)flag6)
                {
                    goto l43;
                }
                int next9 = comboTable[97] - 3;
                l42:
                state = next9;
                continue;
                l43:
                next9 = 20;
                goto l42;
                // l becomes the answer; the next state is read straight from entry 246 of the
                // encoded table.
                l44:
                message = Accessor.l;
                state = encoded[246];
                continue;
                // Fourth candidate test, for Accessor.w, using ConvertTo on the name instead of
                // ResolveValue; a name that is not a TextValue makes this call throw.
                l45:
                isMatch = (language as TextValue).ConvertTo((object)Helpers.LookupTable.DecodeText(typeof(ConnectionKind), 2, 969720096));
                state = 21;
                continue;
                // A match takes state 27 (l49, add the null check); no match takes state 4 (l50),
                // which carries the false flag forward.
                l46:
                if (!(bool)isMatch)
                {
                    goto l48;
                }
                int next10 = 27;
                l47:
                state = next10;
                continue;
                l48:
                next10 = 4;
                goto l47;
                // The & keeps result true only when the name matched and Accessor.w is non-null.
                l49:
                Flag flag7 = isMatch & (Flag)((object)Accessor.w != null);
                goto l51;
                l50:
                flag7 = isMatch;
                l51:
                result = flag7;
                // A true result takes state 23 (l54, the value comparison); a false one takes a
                // state from the lookup-index table.
                if (!(bool)result)
                {
                    goto l53;
                }
                int next11 = 23;
                l52:
                state = next11;
                continue;
                l53:
                next11 = indices[113] - 50503;
                goto l52;
                // As for l, the candidate is chosen only if a copy of w differs from a decoded
                // string.
                l54:
                Flag flag8 = result & !Accessor.w.Duplicate().ConvertTo((object)StringDecryptor.DecodeString(2, 331856314, 15L, null));
                goto l56;
                l55:
                flag8 = result;
                l56:
                if (!(bool)flag8)
                {
                    goto l58;
                }
                // Both next states here are derived from tables, whichever way flag8 went.
                int lookupValue = lookup[351];
                int lookupOffset = 12053;
                // Rewrites shared entry 176 as (entry 176 OR entry 186) masked with 230, so the
                // stored value is at most 230 and keeps only bits set in 230.
                LookupTables.Table[176] = (char)(((uint)LookupTables.Table[176] | (uint)LookupTables.Table[186]) & 230u);
                int next12 = lookupValue - lookupOffset;
                l57:
                state = next12;
                continue;
                l58:
                next12 = lookupChars[250] - 56689;
                goto l57;
                // w becomes the answer, and state 2 sends it right away.
                l59:
                message = Accessor.w;
                state = 2;
            }
            // Sends whichever candidate was chosen; a message that is not a TextValue reaches
            // ResourceCache.n as null.
            l60:
            ResourceCache.n(context, (object)message as TextValue);
        }
        /// <summary>
        /// Sends the fixed Accessor.c value through ResourceCache.n; DispatchMenuAction calls this
        /// when the item code equals lt.Action2.ji.
        /// </summary>
        internal static void SendCancel(g.HostContext context)
        {
            ResourceCache.n(context, Accessor.c);
        }
        /// <summary>
        /// Calls MessageHandler.ResetState with constant arguments and does not read the context.
        /// </summary>
        internal static void ShowInfo(g.HostContext context)
        {
            MessageHandler.ResetState('̷', 808);
        }
        /// <summary>
        /// Hands the context to HelperError.ExecuteCommand, typed as a host context;
        /// DispatchMenuAction reaches it when kk() equals lt.Action2.i.
        /// </summary>
        internal static void ShowPanel(g.HostContext context)
        {
            HelperError.ExecuteCommand<g.HostContext>(context, 572, 539);
        }
        /// <summary>
        /// Builds one text from Accessor.t, a decoded string, the value ResourceCache.u returns for
        /// the context and a second decoded string, in that order. ResourceCache.o receives it
        /// together with the resource text looked up under ResourceIdGu.
        /// </summary>
        internal static void SendDisplayName(g.HostContext context)
        {
            ResourceCache.o(context, RequestHelper.ConcatValues<TextValue, string>(SyncedOperation.CombineValues<TextValue, TextValue>(RequestHelper.ConcatValues<TextValue, string>(Accessor.t, StringTable.DecodeEntry('\u0008', '³', 1811722140, 2), 868, '͑'), ResourceCache.u((y.Context)context), 149, 189), StringTable.DecodeTypedEntry(0, typeof(BrowserHelpers), 968263987), 728, '˭'), ((y.Context)context).t().b(PayloadHelpers.ResourceIds.ResourceIdGu));
        }
        /// <summary>
        /// Adds this menu's items to the request. It first adds the lt.Action2.m item, then items
        /// whose inclusion depends on Accessor flags (avb, x, aus, aut, aue, ava, aux). Items made
        /// with CreateMenuItem and ButtonHelper.Dispatch carry a drawable icon; the ones made with
        /// request.gg have jj attach the icon, except the cf item, which gets none. Every return
        /// statement gives true.
        /// </summary>
        internal static Flag BuildMenuItems(g.HostContext context, g.Request request)
        {
            int state;
            char[] resourceChars = ResourceStrings.charBuffer;
            char[] tableChars = LookupTables.Table;
            int[] offsets = PooledHttpClient.Offsets;
            int[] lookup = FormBuilder.Lookup;
            byte[] guardTable = GuardedResource.LookupTable;
            byte[] embedded = EmbeddedData.EmbeddedBytes;
            // The first item is always added, so the walk starts at l1 and skips the dispatch
            // switch.
            goto l1;
            // Dispatches the current state to a block; a value not listed falls to the line after
            // the switch, which derives a new state from the resource table.
            l0:
            switch (state) {
                case 0:
                    goto l11;
                case 1:
                    goto l22;
                case 2:
                    goto l10;
                case 3:
                    goto l18;
                case 4:
                    goto l23;
                case 5:
                    goto l19;
                case 6:
                    goto l14;
                case 7:
                    goto l11;
                case 8:
                    goto l26;
                case 9:
                    goto l2;
                case 10:
                    goto l30;
                case 11:
                    goto l6;
                case 12:
                    goto l18;
                case 13:
                    goto l26;
                case 14:
                    goto l9;
                case 15:
                    goto l27;
                case 16:
                    goto l5;
                case 17:
                    goto l1;
                case 18:
                    goto l15;
                case 19:
                    break;
                case 20:
                    goto l31;
            }
            state = resourceChars[256] - 28579;
            goto l0;
            // Adds the lt.Action2.m item with the question-mark icon and resource text
            // ResourceIdBh.
            l1:
            ButtonHelper.Dispatch<g.ItemRecord>(PlaybackControl.CreateMenuItem<y.ColumnKey, g.Request>(request, 1, MessageHandler.GetEnumValue<System.Enum>((System.Enum)lt.Action2.m, 676, 733), 0, ResponseHolder.CastToNode<TextValue>(Helpers.LookupTable.ConvertItem<y.CommandTarget>(StringDecryptor.ExtractValue<y.Context>(context, 'r', 'k'), PayloadHelpers.ResourceIds.ResourceIdBh, 77, '\u001A'), 807, 814), 199, 224), global::g.ib.drawable.questionmark, 367, 323);
            // State 9 goes to l2, the check on Accessor.avb.
            state = 9;
            goto l0;
            // When avb passes CheckFlag, state 16 adds the cw item at l5; otherwise state 11 skips
            // to l6.
            l2:
            if (!TextLoader.CheckFlag(Accessor.avb, 'ʒ', 'ʾ'))
            {
                goto l4;
            }
            int next1 = 16;
            l3:
            state = next1;
            goto l0;
            l4:
            next1 = 11;
            goto l3;
            // Adds the cw item with the message icon, then falls straight into the x check.
            l5:
            ButtonHelper.Dispatch<g.ItemRecord>(PlaybackControl.CreateMenuItem<y.ColumnKey, g.Request>(request, 1, MessageHandler.GetEnumValue<System.Enum>((System.Enum)lt.Action2.cw, 167, 222), 1, ResponseHolder.CastToNode<TextValue>(Helpers.LookupTable.ConvertItem<y.CommandTarget>(StringDecryptor.ExtractValue<y.Context>(context, 'ϻ', 'Ϣ'), PayloadHelpers.ResourceIds.ResourceIdC, 148, 'Ã'), 994, 1003), 13, 42), global::g.ib.drawable.message, 161, 141);
            // When x passes, state 14 adds the jn item at l9 and then the ry item; otherwise state
            // 2 adds only the ry item at l10.
            l6:
            if (!TextLoader.CheckFlag(Accessor.x, '˦', 'ˊ'))
            {
                goto l8;
            }
            int next2 = 14;
            l7:
            state = next2;
            goto l0;
            l8:
            next2 = 2;
            goto l7;
            // Adds the jn item with the favs icon, then runs on into l10, so ry is added after it.
            l9:
            ButtonHelper.Dispatch<g.ItemRecord>(PlaybackControl.CreateMenuItem<y.ColumnKey, g.Request>(request, 1, MessageHandler.GetEnumValue<System.Enum>((System.Enum)lt.Action2.jn, 88, 33), 1, ResponseHolder.CastToNode<TextValue>(Helpers.LookupTable.ConvertItem<y.CommandTarget>(StringDecryptor.ExtractValue<y.Context>(context, 'ǣ', 'Ǻ'), PayloadHelpers.ResourceIds.ResourceIdTi, 79, '\u0018'), 116, 125), 288, 263), global::g.ib.drawable.favs, 645, 681);
            // The ry item is added on both branches of the x check.
            l10:
            ButtonHelper.Dispatch<g.ItemRecord>(PlaybackControl.CreateMenuItem<y.ColumnKey, g.Request>(request, 1, MessageHandler.GetEnumValue<System.Enum>((System.Enum)lt.Action2.ry, 962, 955), 1, ResponseHolder.CastToNode<TextValue>(Helpers.LookupTable.ConvertItem<y.CommandTarget>(StringDecryptor.ExtractValue<y.Context>(context, 'ɫ', 'ɲ'), PayloadHelpers.ResourceIds.ResourceIdOz, 564, 'ɣ'), 601, 592), 939, 908), global::g.ib.drawable.check, 352, 332);
            // An entry minus itself is always 0, so this always goes to state 0, the aus check at
            // l11.
            state = tableChars[95] - tableChars[95];
            goto l0;
            // Both branches of the aus check take their state from shared tables.
            l11:
            if (!Accessor.aus)
            {
                goto l13;
            }
            int next3 = offsets[238] - 43328;
            l12:
            state = next3;
            goto l0;
            l13:
            next3 = lookup[375] - 49401;
            goto l12;
            // Adds the ji item through request.gg with the phone icon, then runs on into the aut
            // check.
            l14:
            request.gg(1, global::y.ErrorLogger.q((System.Enum)lt.Action2.ji), 1, (y.ColumnKey)((y.Context)context).t().b(PayloadHelpers.ResourceIds.ResourceIdI)).jj(global::g.ib.drawable.phone);
            // When aut is true, state 12 adds the jk item at l18; otherwise the state is read from
            // entry 265 of the guard table.
            l15:
            if (!Accessor.aut)
            {
                goto l17;
            }
            int next4 = 12;
            l16:
            state = next4;
            goto l0;
            l17:
            next4 = guardTable[265];
            goto l16;
            // Adds the jk item with the information icon, then runs on into the aue check.
            l18:
            request.gg(1, global::y.ErrorLogger.q((System.Enum)lt.Action2.jk), 1, (y.ColumnKey)((y.Context)context).t().b(PayloadHelpers.ResourceIds.ResourceIdBr)).jj(global::g.ib.drawable.information);
            // A true aue takes a table-derived state; a false one takes state 4 (l23), skipping
            // the ja item.
            l19:
            if (!(bool)Accessor.aue)
            {
                goto l21;
            }
            int next5 = offsets[73] - 35844;
            l20:
            state = next5;
            goto l0;
            l21:
            next5 = 4;
            goto l20;
            // Adds the ja item with the second information icon, then runs on into the ava check.
            l22:
            request.gg(1, global::y.ErrorLogger.q((System.Enum)lt.Action2.ja), 1, (y.ColumnKey)((y.Context)context).t().b(PayloadHelpers.ResourceIds.ResourceIdR)).jj(global::g.ib.drawable.information2);
            // A true ava takes state 13 (l26, add the cf item); a false one takes state 15 (l27).
            l23:
            if (!Accessor.ava)
            {
                goto l25;
            }
            int next6 = 13;
            l24:
            state = next6;
            goto l0;
            l25:
            next6 = 15;
            goto l24;
            // Adds the cf item with no icon, then moves to the aux check via state 15.
            l26:
            request.gg(1, global::y.ErrorLogger.q((System.Enum)lt.Action2.cf), 1, (y.ColumnKey)((y.Context)context).t().b(PayloadHelpers.ResourceIds.ResourceIdGd));
            state = 15;
            goto l0;
            // Both outcomes of the aux check take their state from tables.
            l27:
            if (!Accessor.aux)
            {
                goto l29;
            }
            int next7 = resourceChars[31] - 38943;
            l28:
            state = next7;
            goto l0;
            l29:
            next7 = embedded[456] - 41;
            goto l28;
            // Adds the lt.Action2.i item, with 0 in the first and third arguments where every
            // other gg call passes 1, and the outlet icon.
            l30:
            request.gg(0, global::y.ErrorLogger.q((System.Enum)lt.Action2.i), 0, (y.ColumnKey)((y.Context)context).t().b(PayloadHelpers.ResourceIds.ResourceIdBt)).jj(global::g.ib.drawable.outlet);
            // The only return statement; whichever items were added, the method reports true.
            l31:
            return (Flag)true;
        }
        /// <summary>
        /// Finds the handler for a chosen menu item and runs it. It tests item codes in a fixed
        /// chain: the ComputeCode value against the GetEnumValue of w, cw, js, jp, m, ry, cf, jn,
        /// ji and jk, then kk() against the ErrorLogger.q values for ja, qm, cl and i. Some matches
        /// lead to a handler through constant states, others through states read from tables. Every
        /// exit goes through l66 and returns true.
        /// </summary>
        internal static Flag DispatchMenuAction(g.ItemRecord item, g.HostContext context)
        {
            object target = default;
            int state;
            byte[] buffers = Buffers.Table;
            byte[] settingsBytes = ConnectionSettings.buffer;
            char[] glyphChars = Downloader.Glyphs.CharBuffer;
            char[] lookupChars = ResourceLoader.LookupChars;
            byte[] embedded = EmbeddedData.EmbeddedBytes;
            int[] lookup = FormBuilder.Lookup;
            int[] indices = NodeWrapper.LookupIndices;
            char[] resourceChars = ResourceStrings.charBuffer;
            char[] charTable = SessionFactory.CharTable;
            int[] sizes = Resources2.Sizes;
            byte[] guardTable = GuardedResource.LookupTable;
            byte[] encoded = PooledHttpClient.StreamingContent.encodedBytes;
            byte[] comboTable = ComboPanel.Table;
            // The first comparison does not depend on any earlier state, so the walk jumps
            // straight to l1.
            goto l1;
            // Dispatches the current state; a value not listed falls through to the next line,
            // which derives a state from the buffers table.
            l0:
            switch (state) {
                case 0:
                    goto l33;
                case 1:
                    goto l8;
                case 2:
                    goto l58;
                case 3:
                    goto l16;
                case 4:
                    goto l42;
                case 5:
                    goto l30;
                case 6:
                    goto l55;
                case 7:
                    goto l39;
                case 8:
                    goto l49;
                case 9:
                    goto l1;
                case 10:
                    goto l38;
                case 11:
                    goto l4;
                case 12:
                    goto l34;
                case 13:
                    goto l62;
                case 14:
                    goto l18;
                case 15:
                    goto l12;
                case 16:
                    goto l54;
                case 17:
                    goto l13;
                case 18:
                    goto l17;
                case 19:
                    goto l59;
                case 20:
                    goto l29;
                case 21:
                    goto l62;
                case 22:
                    break;
                case 23:
                    goto l50;
                case 24:
                    goto l66;
                case 25:
                    goto l9;
                case 26:
                    goto l46;
                case 27:
                    goto l21;
                case 28:
                    goto l22;
                case 29:
                    goto l45;
                case 30:
                    goto l65;
                case 31:
                    goto l37;
                case 32:
                    goto l26;
                case 33:
                    goto l25;
                case 34:
                    goto l51;
                case 35:
                    goto l5;
            }
            state = buffers[309] - 141;
            goto l0;
            // Equal to w: state 11 runs HandleNothing at l4. Not equal: state 35 moves on to the
            // cw test at l5.
            l1:
            if (MainForm2.ComputeCode<g.ItemRecord>(item, 'Ĵ', 361) != MessageHandler.GetEnumValue<System.Enum>((System.Enum)lt.Action2.w, 381, 260))
            {
                goto l3;
            }
            int next1 = 11;
            l2:
            state = next1;
            goto l0;
            l3:
            next1 = 35;
            goto l2;
            // HandleNothing does nothing; the state that follows is taken from the settings table.
            l4:
            HandleNothing(context);
            state = settingsBytes[89] - 194;
            goto l0;
            // Both outcomes of the cw test take their state from a table.
            l5:
            if (MainForm2.ComputeCode<g.ItemRecord>(item, 'Ȯ', 627) != MessageHandler.GetEnumValue<System.Enum>((System.Enum)lt.Action2.cw, 145, 232))
            {
                goto l7;
            }
            int next2 = glyphChars[10] - 62383;
            l6:
            state = next2;
            goto l0;
            l7:
            next2 = lookupChars[0] - 64638;
            goto l6;
            // Opens the choice dialog with no Binding, so OnFormClosed has nothing to notify;
            // state 24 then returns.
            l8:
            BuildDialogForm(context, null);
            state = 24;
            goto l0;
            // A js match takes a table-derived state; no match takes state 17 (l13, the jp test).
            l9:
            if (MainForm2.ComputeCode<g.ItemRecord>(item, 'Ϗ', 914) != MessageHandler.GetEnumValue<System.Enum>((System.Enum)lt.Action2.js, 778, 883))
            {
                goto l11;
            }
            int next3 = embedded[40] - 175;
            l10:
            state = next3;
            goto l0;
            l11:
            next3 = 17;
            goto l10;
            // Sends the status command, then returns through state 24.
            l12:
            SendStatus(context);
            state = 24;
            goto l0;
            // Both outcomes of the jp test take their state from tables.
            l13:
            if (MainForm2.ComputeCode<g.ItemRecord>(item, '͢', 831) != MessageHandler.GetEnumValue<System.Enum>((System.Enum)lt.Action2.jp, 184, 193))
            {
                goto l15;
            }
            int next4 = lookup[83] - 50508;
            l14:
            state = next4;
            goto l0;
            l15:
            next4 = indices[25] - 24747;
            goto l14;
            // Sends the display name text, then falls into l17, whose next state comes from the
            // resource table.
            l16:
            SendPreview(context);
            l17:
            state = resourceChars[250] - 12808;
            goto l0;
            // An m match takes state 27 (l21, SendBasicNotice); no match takes state 28 (l22, the
            // ry test).
            l18:
            if (MainForm2.ComputeCode<g.ItemRecord>(item, 'ǫ', 438) != MessageHandler.GetEnumValue<System.Enum>((System.Enum)lt.Action2.m, 728, 673))
            {
                goto l20;
            }
            int next5 = 27;
            l19:
            state = next5;
            goto l0;
            l20:
            next5 = 28;
            goto l19;
            l21:
            SendBasicNotice(context);
            state = 24;
            goto l0;
            // Both outcomes of the ry test take their state from tables.
            l22:
            if (MainForm2.ComputeCode<g.ItemRecord>(item, '\u0083', 222) != MessageHandler.GetEnumValue<System.Enum>((System.Enum)lt.Action2.ry, 543, 614))
            {
                goto l24;
            }
            int next6 = indices[117] - 4005;
            l23:
            state = next6;
            goto l0;
            l24:
            next6 = settingsBytes[69] - settingsBytes[93];
            goto l23;
            // Queues the deferred check; the next state comes from the char table.
            l25:
            OpenDeferredDialog(context);
            state = charTable[20] - 52334;
            goto l0;
            // A cf match takes a table-derived state; no match takes state 5 (l30, the jn test).
            l26:
            if (MainForm2.ComputeCode<g.ItemRecord>(item, 'ʓ', 718) != MessageHandler.GetEnumValue<System.Enum>((System.Enum)lt.Action2.cf, 744, 657))
            {
                goto l28;
            }
            int next7 = indices[25] - 24741;
            l27:
            state = next7;
            goto l0;
            l28:
            next7 = 5;
            goto l27;
            // Runs the language-based message choice; the next state comes from the sizes table.
            l29:
            StartStateMachine(context);
            state = sizes[457] - 52307;
            goto l0;
            // Both outcomes of the jn test take their state from tables.
            l30:
            if (MainForm2.ComputeCode<g.ItemRecord>(item, 'á', 188) != MessageHandler.GetEnumValue<System.Enum>((System.Enum)lt.Action2.jn, 480, 409))
            {
                goto l32;
            }
            int next8 = settingsBytes[279] * 6;
            l31:
            state = next8;
            goto l0;
            l32:
            next8 = embedded[86];
            goto l31;
            // Calls ShowInfo and returns through state 24.
            l33:
            ShowInfo(context);
            state = 24;
            goto l0;
            // A ji match takes state 31 (l37, SendCancel); no match takes state 7 (l39, the jk
            // test).
            l34:
            if (MainForm2.ComputeCode<g.ItemRecord>(item, '̘', 837) != MessageHandler.GetEnumValue<System.Enum>((System.Enum)lt.Action2.ji, 640, 761))
            {
                goto l36;
            }
            int next9 = 31;
            l35:
            state = next9;
            goto l0;
            l36:
            next9 = 7;
            goto l35;
            // After SendCancel, control runs into l38, whose next state comes from the embedded
            // table instead of the shared return state.
            l37:
            SendCancel(context);
            l38:
            state = embedded[166] - 54;
            goto l0;
            // Both outcomes of the jk test take their state from tables.
            l39:
            if (MainForm2.ComputeCode<g.ItemRecord>(item, 'Ɓ', 476) != MessageHandler.GetEnumValue<System.Enum>((System.Enum)lt.Action2.jk, 305, 328))
            {
                goto l41;
            }
            int next10 = guardTable[29] - 239;
            l40:
            state = next10;
            goto l0;
            l41:
            next10 = buffers[323] - 180;
            goto l40;
            // Chooses a Binding for ProcessItem from the context's runtime type: a context
            // assignable to SliderView supplies its Settings, a context whose exact type is
            // WebPage supplies its Owner. Any other type leaves target null.
            l42:
            target = null;
            if (!typeof(SliderView).IsAssignableFrom(RequestValidator.GetRuntimeType<object>(context, 'ǃ', 458)))
            {
                goto l44;
            }
            int next11 = encoded[381] - 198;
            l43:
            state = next11;
            goto l0;
            l44:
            next11 = 26;
            goto l43;
            // The SliderView case, which takes priority over the WebPage test because it is
            // checked first.
            l45:
            target = ((SliderView)(object)context).Settings;
            state = encoded[555] - 202;
            goto l0;
            // This test uses exact type equality, so a subclass of WebPage does not take this
            // path.
            l46:
            if (!(((object)context).GetType() == typeof(WebPage)))
            {
                goto l48;
            }
            int next12 = 8;
            l47:
            state = next12;
            goto l0;
            l48:
            next12 = indices[68] - 49117;
            goto l47;
            l49:
            target = ((WebPage)(object)context).Owner;
            state = lookup[234] - 57060;
            goto l0;
            // Runs ProcessItem with the chosen Binding (possibly null) and a false flag, then
            // returns through state 24.
            l50:
            ProcessingService.ProcessItem(context, target as y.Binding, (Flag)false);
            state = 24;
            goto l0;
            // From here on, codes are read with kk() and compared with ErrorLogger.q values
            // instead of ComputeCode and GetEnumValue; a ja match takes state 16 (l54,
            // NotifyChannel).
            l51:
            if (item.kk() != global::y.ErrorLogger.q((System.Enum)lt.Action2.ja))
            {
                goto l53;
            }
            int next13 = 16;
            l52:
            state = next13;
            goto l0;
            l53:
            next13 = 6;
            goto l52;
            l54:
            NotifyChannel(context);
            state = 24;
            goto l0;
            // A qm match takes a table-derived state; no match takes state 19 (l59, the cl test).
            l55:
            if (item.kk() != global::y.ErrorLogger.q((System.Enum)lt.Action2.qm))
            {
                goto l57;
            }
            int next14 = comboTable[137] - 173;
            l56:
            state = next14;
            goto l0;
            l57:
            next14 = 19;
            goto l56;
            // Calls ResourceCache.ReleaseSession for the context, then returns through state 24.
            l58:
            ResourceCache.ReleaseSession(context);
            state = 24;
            goto l0;
            // The condition is == here rather than !=: a cl match takes a table-derived state,
            // while no match takes state 13 (l62, the i test).
            l59:
            if (item.kk() == global::y.ErrorLogger.q((System.Enum)lt.Action2.cl))
            {
                goto l61;
            }
            int next15 = 13;
            l60:
            state = next15;
            goto l0;
            l61:
            next15 = lookup[483] - 16052;
            goto l60;
            // An i match takes state 30 to ShowPanel; no match takes state 24, the common return,
            // so codes matched by no test do nothing.
            l62:
            if (item.kk() != global::y.ErrorLogger.q((System.Enum)lt.Action2.i))
            {
                goto l64;
            }
            int next16 = 30;
            l63:
            state = next16;
            goto l0;
            l64:
            next16 = 24;
            goto l63;
            l65:
            ShowPanel(context);
            // Common exit: the result is true whether or not a handler matched.
            l66:
            Flag handled = (Flag)true;
            // Rewrites shared entry 207 as (entry 207 OR offsets entry 51) masked with 190, so the
            // stored char is at most 190.
            ResourceLoader.LookupChars[207] = (char)((ResourceLoader.LookupChars[207] | PooledHttpClient.Offsets[51]) & 190);
            return handled;
        }
        /// <summary>
        /// Private route that DispatchMenuAction uses to reach ShowDeferredDialog.
        /// </summary>
        private static void OpenDeferredDialog(g.HostContext context)
        {
            ShowDeferredDialog(context);
        }
        /// <summary>
        /// Wraps ProcessAttachment for this context, with both flags true, in ActionClosure.Run,
        /// then in an Action, an ActionWrapper and a Worker, and passes the Worker to
        /// SessionState.j. How and when Run is invoked depends on SessionState.j.
        /// </summary>
        public static void ShowDeferredDialog(g.HostContext context)
        {
            SessionState.j<Worker>(new Worker(new ActionWrapper(new System.Action(new ActionMenu.ActionClosure() { Owner = context }.Run))), 'į', 340);
        }
        /// <summary>
        /// Reads text through ResourceCache.k and stops with false when it is not a string. With
        /// checkVersion set, it parses two values out of that text into Accessor.avm and avn,
        /// fetches a second value and compares them scaled by 100, showing the update prompt or,
        /// with showResult, the up-to-date dialog. It always scans the text for two more values,
        /// stored in avk and avl, and returns true only when both are non-null afterwards.
        /// </summary>
        public static Flag ProcessAttachment(g.HostContext context, Flag checkVersion, Flag showResult)
        {
            // Locals are declared up front because the numbered blocks below jump between each
            // other and share them.
            System.IComparable source = default;
            object match = default, fetched = default;
            int fetchedValue = default;
            System.IEquatable<string> versionText = default;
            System.Collections.Generic.IEnumerable<char> labelText = default;
            object linkMatch = default;
            System.ICloneable firstLink = default;
            System.IEquatable<string> secondLink = default;
            Flag result;
            System.Runtime.Serialization.ISerializable error;
            byte[] embedded;
            int outerState, innerState;
            char[] tableChars;
            byte[] comboTable;
            int[] offsets, sizes;
            byte[] settingsBytes;
            char[] charTable;
            int[] indices;
            int linkState;
            int[] lookup = FormBuilder.Lookup;
            tableChars = LookupTables.Table;
            comboTable = ComboPanel.Table;
            offsets = PooledHttpClient.Offsets;
            sizes = Resources2.Sizes;
            settingsBytes = ConnectionSettings.buffer;
            charTable = SessionFactory.CharTable;
            indices = NodeWrapper.LookupIndices;
            embedded = EmbeddedData.EmbeddedBytes;
            // Starts false; only l56 sets it to true, so every early exit or swallowed exception
            // returns false.
            result = LookupException.ToFlag(false, 382, 383);
            // Exceptions from the ResourceCache.k call and its string test reach the outer catch,
            // which may show an error dialog; the two inner sections catch and ignore their own
            // exceptions.
            try
            {
                // Starts at state 2, which breaks out of the switch and reads the source text.
                outerState = 2;
                while (true)
                {
                    switch (outerState)
                    {
                        case 0:
                        goto l0;
                        case 1:
                        break;
                        case 2:
                        break;
                        case 3:
                        break;
                        case 4:
                        break;
                        case 5:
                        goto l0;
                    }
                    // Any non-string value, including null, jumps to l58 and the method returns
                    // false without showing any dialog.
                    source = ResourceCache.k(context, Accessor.avo);
                    if (!((object)source is string))
                    {
                        goto l58;
                    }
                    outerState = 0;
                }
                // The version section runs only when checkVersion passes CheckFlag; ActionClosure
                // passes true for it.
                l0:
                if (TextLoader.CheckFlag(checkVersion, 'ě', 'ķ'))
                {
                    try
                    {
                        // State 18 breaks out of the switch to run the first pattern match; a
                        // failure anywhere in this section is ignored and the link scan still
                        // runs.
                        innerState = 18;
                        l1:
                        switch (innerState)
                        {
                            case 0:
                            goto l31;
                            case 1:
                            goto l21;
                            case 2:
                            goto l11;
                            case 3:
                            goto l32;
                            case 4:
                            break;
                            case 5:
                            goto l10;
                            case 6:
                            goto l23;
                            case 7:
                            goto l27;
                            case 8:
                            goto l6;
                            case 9:
                            goto l22;
                            case 10:
                            goto l16;
                            case 11:
                            goto l3;
                            case 12:
                            goto l3;
                            case 13:
                            goto l12;
                            case 14:
                            goto l24;
                            case 15:
                            goto l20;
                            case 16:
                            goto l17;
                            case 17:
                            goto l13;
                            case 18:
                            break;
                            case 19:
                            goto l28;
                            case 20:
                            break;
                            case 21:
                            goto l7;
                            case 22:
                            goto l2;
                        }
                        // Builds a handler from a decoded pattern with the IEndpoint.u option and
                        // runs it on the source text.
                        match = NetworkProbe.ResolveHandler<TextValue, y.IEndpoint>(ConfigStore.ConvertHandle<string>(ResourceLoader3.DecodeString(1109385582, typeof(ViewRenderer), 4, 14L), global::y.IEndpoint.u, 'ư', 'Ǹ'), ObjectConverters.CastEntry<string>((object)source as string, 'ǟ', 'Ʈ'), 'ȸ', 605);
                        l2:
                        innerState = 11;
                        goto l1;
                        // A successful match takes state 8 (l6, read the group); a failed one
                        // takes a state from the char table.
                        l3:
                        if (!FlowHelpers.CheckFlag<yi>((yi)match, 'ǻ', 492))
                        {
                            goto l5;
                        }
                        int next1 = 8;
                        l4:
                        innerState = next1;
                        goto l1;
                        l5:
                        next1 = tableChars[189] - 53843;
                        goto l4;
                        // Takes group 1 of the match as the version text; the next state comes
                        // from the combo table.
                        l6:
                        versionText = DesignSurface.EntryComparer.ToStringKey<TextValue>(NetworkProbe.ResolveItem<yi>((yi)match, 1, 'Ǵ', 392), 217, 139);
                        innerState = comboTable[47] - 43;
                        goto l1;
                        // When the text ends with a decoded suffix, state 5 trims it at l10;
                        // otherwise the state comes from the combo table.
                        l7:
                        if (!Helpers.ValueComparer.HasSuffix<string, string>((string)(object)versionText, Helpers.LookupTable.DecodeText(typeof(MainWindow2), 7, 969720281), 'ϴ', 964))
                        {
                            goto l9;
                        }
                        int next2 = 5;
                        l8:
                        innerState = next2;
                        goto l1;
                        l9:
                        next2 = comboTable[84] - 147;
                        goto l8;
                        // Drops one trailing character: the count passed is MeasureLength minus 1,
                        // so a 6-character value keeps its first 5.
                        l10:
                        versionText = ButtonHelper.ExtractSubstring<string>((string)(object)versionText, 0, ControlHelpers2.MeasureLength<string>((object)versionText as string, 377, 'ŏ') - 1, 329, 268);
                        innerState = 2;
                        goto l1;
                        // The parsed version is kept on Accessor, where l24 and l27 read it back.
                        l11:
                        Accessor.avm = (string)(object)versionText;
                        innerState = offsets[97] - 37622;
                        goto l1;
                        // Second pattern, same shape as the first, used for the text that goes
                        // into Accessor.avn; the next state is read straight from the embedded
                        // table.
                        l12:
                        match = NetworkProbe.ResolveHandler<TextValue, y.IEndpoint>(ConfigStore.ConvertHandle<string>(StringTable.DecodeTypedEntry(4, typeof(ActionMenu.ActionClosure), 968264174), global::y.IEndpoint.u, 'Ō', 'Ą'), ObjectConverters.CastEntry<string>((string)(object)source, 'ɒ', 'ȣ'), 'ŕ', 304);
                        innerState = embedded[196];
                        goto l1;
                        // A match takes state 10 (l16, read the group); no match takes state 9
                        // (l22), leaving avn unchanged.
                        l13:
                        if (!FlowHelpers.CheckFlag<yi>(match as yi, 'ğ', 264))
                        {
                            goto l15;
                        }
                        int next3 = 10;
                        l14:
                        innerState = next3;
                        goto l1;
                        l15:
                        next3 = 9;
                        goto l14;
                        l16:
                        labelText = DesignSurface.EntryComparer.ToStringKey<TextValue>(NetworkProbe.ResolveItem<yi>(match as yi, 1, '-', 81), 543, 589);
                        innerState = 16;
                        goto l1;
                        // A value ending with the decoded suffix takes a table-derived state
                        // toward the trim at l20; any other value takes state 1 to be stored
                        // unchanged.
                        l17:
                        if (!Helpers.ValueComparer.HasSuffix<string, string>((string)(object)labelText, Helpers.LookupTable.DecodeText(typeof(ResourceLoader2.PendingRequest), 4, 969720282), 'ϣ', 979))
                        {
                            goto l19;
                        }
                        int next4 = sizes[361] - 31454;
                        l18:
                        innerState = next4;
                        goto l1;
                        l19:
                        next4 = 1;
                        goto l18;
                        // Same trim as l10: the length as measured, minus one.
                        l20:
                        labelText = ButtonHelper.ExtractSubstring<string>((object)labelText as string, 0, ControlHelpers2.MeasureLength<string>((object)labelText as string, 970, 'ϼ') - 1, 291, 358);
                        innerState = settingsBytes[48] - 32;
                        goto l1;
                        // Stored on Accessor and passed later to ShowUpdatePrompt as the details
                        // text.
                        l21:
                        Accessor.avn = (object)labelText as string;
                        innerState = 9;
                        goto l1;
                        // Downloads with a new request and a decoded string, then turns the q
                        // member of the result into a string key.
                        l22:
                        fetched = DesignSurface.EntryComparer.ToStringKey<TextValue>(Downloader.Fetch<TextValue, y.IRequest, object>(new y.IRequest(), ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(4, 331856316, 11L, null), '͍', '̼'), null, '\u0007', '1').q, 891, 809);
                        innerState = charTable[3] - 2633;
                        goto l1;
                        // Scales the parsed value by 100 and truncates: if ParseValue returns 1.25
                        // the result is 125, and 1.259 gives 125 as well, so differences past two
                        // decimals are ignored.
                        l23:
                        fetchedValue = (int)(RequestValidator.ParseValue<string>(fetched as string, 660, 641) * 100.0);
                        innerState = indices[143] - 41136;
                        goto l1;
                        // Applies the same scaling to avm. The prompt appears only when avm's
                        // scaled value is greater than the fetched one: avm 1.25 against fetched
                        // 1.2 gives 125 > 120 and state 7. Equal or lower values take state 19.
                        l24:
                        if ((int)(RequestValidator.ParseValue<string>(Accessor.avm, 889, 876) * 100.0) <= fetchedValue)
                        {
                            goto l26;
                        }
                        int next5 = 7;
                        l25:
                        innerState = next5;
                        goto l1;
                        l26:
                        next5 = 19;
                        goto l25;
                        // Shows the prompt with the stored version and details; state 3 then ends
                        // the section.
                        l27:
                        ShowUpdatePrompt(context, Accessor.avm, Accessor.avn);
                        innerState = 3;
                        goto l1;
                        // Without showResult, state 3 ends the section silently; with it, the next
                        // state comes from two embedded-table entries.
                        l28:
                        if (!TextLoader.CheckFlag(showResult, 'ȗ', 'Ȼ'))
                        {
                            goto l30;
                        }
                        int next6 = embedded[417] - embedded[136];
                        l29:
                        innerState = next6;
                        goto l1;
                        l30:
                        next6 = 3;
                        goto l29;
                        // Shows the fetched value as up to date, then falls through to the end of
                        // the section.
                        l31:
                        ShowUpToDate(context, fetched as string);
                        l32:;
                    }
                    catch (System.Exception)
                    {
                    }
                }
                // The link scan runs whether or not checkVersion was set, and its own exceptions
                // are ignored so they never reach the error dialog.
                try
                {
                    // State 6 breaks out of the switch to run the third pattern on the source
                    // text.
                    linkState = 6;
                    while (true)
                    {
                        switch (linkState)
                        {
                            case 0:
                            goto l57;
                            case 1:
                            goto l41;
                            case 2:
                            goto l48;
                            case 3:
                            goto l36;
                            case 4:
                            break;
                            case 5:
                            goto l33;
                            case 6:
                            break;
                            case 7:
                            goto l50;
                            case 8:
                            goto l42;
                            case 9:
                            goto l40;
                            case 10:
                            goto l39;
                            case 11:
                            goto l45;
                            case 12:
                            goto l56;
                            case 13:
                            goto l49;
                            case 14:
                            goto l53;
                            case 15:
                            goto l49;
                            case 16:
                            goto l45;
                            case 17:
                            goto l48;
                        }
                        linkMatch = NetworkProbe.ResolveHandler<TextValue, y.IEndpoint>(ConfigStore.ConvertHandle<string>(MainForm2.DecodeString(1857159789, 8, 23, typeof(ResourceLoader2.PendingRequest)), global::y.IEndpoint.u, 'Ŭ', 'Ĥ'), ObjectConverters.CastEntry<string>((object)source as string, '͈', '̹'), 'ɥ', 512);
                        linkState = 5;
                        continue;
                        // If NextMatch returns true, state 3 reads the group at l36; otherwise
                        // state 1 skips to the second scan and avk keeps its earlier value.
                        l33:
                        if (!(linkMatch as yi).NextMatch())
                        {
                            goto l35;
                        }
                        int next7 = 3;
                        l34:
                        linkState = next7;
                        continue;
                        l35:
                        next7 = 1;
                        goto l34;
                        // A value ending with the decoded suffix takes a table-derived state
                        // toward the trim at l39; otherwise state 9 stores it as it is.
                        l36:
                        firstLink = (string)((yi)linkMatch).GetGroup(1);
                        if (!((string)(object)firstLink).EndsWith(Helpers.LookupTable.DecodeText(typeof(DownloadViews.ControlHider), 1, 969720287)))
                        {
                            goto l38;
                        }
                        int next8 = settingsBytes[219] - settingsBytes[278];
                        l37:
                        linkState = next8;
                        continue;
                        l38:
                        next8 = 9;
                        goto l37;
                        // string.Substring with length minus one drops exactly one trailing
                        // character.
                        l39:
                        firstLink = ((object)firstLink as string).Substring(0, ((string)(object)firstLink).Length - 1);
                        linkState = charTable[131] - 26619;
                        continue;
                        // Stored on Accessor and not cleared by this method, so a value from an
                        // earlier call still counts in the null test at l50.
                        l40:
                        Accessor.avk = (object)firstLink as string;
                        linkState = 1;
                        continue;
                        // Second scan: a new pattern built with IEndpoint.d from another decoded
                        // string, run on the same source text.
                        l41:
                        linkMatch = global::y.IEndpoint.d(StringTable.DecodeEntry('K', 'Y', 1811722114, 3), global::y.IEndpoint.u).w((TextValue)((object)source as string));
                        linkState = 8;
                        continue;
                        // If NextMatch returns true, state 16 reads group 1; otherwise state 7
                        // goes straight to the null tests, leaving avl as it was.
                        l42:
                        if (!((yi)linkMatch).NextMatch())
                        {
                            goto l44;
                        }
                        int next9 = 16;
                        l43:
                        linkState = next9;
                        continue;
                        l44:
                        next9 = 7;
                        goto l43;
                        // A value ending with the decoded suffix takes a table-derived state
                        // toward the trim at l48; otherwise state 15 stores it.
                        l45:
                        secondLink = (string)((yi)linkMatch).GetGroup(1);
                        if (!((string)(object)secondLink).EndsWith(Helpers.LookupTable.DecodeText(typeof(Downloader.Dispatcher2), 0, 969720286)))
                        {
                            goto l47;
                        }
                        int next10 = settingsBytes[379] - 150;
                        l46:
                        linkState = next10;
                        continue;
                        l47:
                        next10 = 15;
                        goto l46;
                        l48:
                        secondLink = ((string)(object)secondLink).Substring(0, ((string)(object)secondLink).Length - 1);
                        linkState = 15;
                        continue;
                        l49:
                        Accessor.avl = (string)(object)secondLink;
                        linkState = 7;
                        continue;
                        // Success requires avk to be non-null; a null avk ends the scan with
                        // result still false.
                        l50:
                        if (Accessor.avk == null)
                        {
                            goto l52;
                        }
                        int next11 = 14;
                        l51:
                        linkState = next11;
                        continue;
                        // An entry minus itself is always 0, so this always selects state 0 and
                        // leaves the scan.
                        l52:
                        next11 = lookup[12] - lookup[12];
                        goto l51;
                        // With avl also non-null, state 12 reaches l56 and sets the result to
                        // true.
                        l53:
                        if (Accessor.avl == null)
                        {
                            goto l55;
                        }
                        int next12 = 12;
                        l54:
                        linkState = next12;
                        continue;
                        l55:
                        next12 = 0;
                        goto l54;
                        l56:
                        result = (Flag)true;
                        linkState = 0;
                    }
                    l57:;
                }
                catch (System.Exception)
                {
                }
                l58:;
            }
            catch (System.Exception exception)
            {
                // Handles exceptions from the source read and its string test; the inner sections
                // catch their own.
                error = exception;
                while (true)
                {
                    // With showResult false the exception is dropped and the method returns false.
                    if (!(bool)showResult)
                    {
                        goto l60;
                    }
                    // choice is always 2 at this point, so the switch always jumps to the error
                    // dialog.
                    int choice = 2;
                    switch (choice)
                    {
                        case 0:
                        goto l59;
                        case 1:
                        continue;
                        case 2:
                        goto l59;
                        case 3:
                        goto l60;
                        case 4:
                        goto l60;
                    }
                    break;
                }
                l59:
                ShowErrorDialog(context, (System.Exception)(object)error);
                l60:;
            }
            // False unless the link scan found both values, or they were still set from an earlier
            // call.
            return result;
        }
        /// <summary>
        /// Shows a group box with a decoded title, a decoded message and a decoded button text,
        /// with no owner context. Its action runs the cached ExceptionHandler delegate, created
        /// from CallbackHolder.Instance.HandleEmpty on first use.
        /// </summary>
        private static void ShowErrorDialog(g.HostContext context, System.Exception exception)
        {
            object action = default;
            System.ICloneable message = default;
            // State 2 breaks out of the switch into the delegate lookup; state 4 ends the loop and
            // shows the dialog.
            int state = 2;
            while (true)
            {
                switch (state)
                {
                    case 0:
                    goto l2;
                    case 1:
                    goto l0;
                    case 2:
                    break;
                    case 3:
                    goto l0;
                    case 4:
                    goto l3;
                }
                // The delegate is created once and reused by later calls, since it is kept in a
                // static field.
                System.Action<object> handler = ActionMenu.CallbackHolder.ExceptionHandler;
                if (handler != null)
                {
                    goto l1;
                }
                l0:
                handler = new System.Action<object>(ActionMenu.CallbackHolder.Instance.HandleEmpty);
                ActionMenu.CallbackHolder.ExceptionHandler = handler;
                l1:
                action = new g.EventBinding.ActionTask(handler);
                l2:
                message = StringDecryptor.DecodeString(0, 331856108, 15L, null);
                state = 4;
            }
            l3:
            FormBuilder.BuildGroupBox(ObjectConverters.CastEntry<string>(ConfigStore.ResolveString(4, 1470444192, null), 'ͧ', '̖'), ObjectConverters.CastEntry<string>((string)(object)message, 'Ƶ', 'Ǆ'), (g.HostContext)null, ObjectConverters.CastEntry<string>(StringTable.DecodeEntry('\u0004', 'H', 1811722168, 3), 'ɵ', 'Ȅ'), action as g.EventBinding.ActionTask, (Flag)true);
        }
        private static void ShowUpToDate(g.HostContext context, string version)
        {
            // Same lazy caching as ShowErrorDialog, using NoticeHandler and HandleNotice; ??=
            // creates the delegate only when the field is null.
            object action = new g.EventBinding.ActionTask(ActionMenu.CallbackHolder.NoticeHandler ?? (ActionMenu.CallbackHolder.NoticeHandler = new System.Action<object>(ActionMenu.CallbackHolder.Instance.HandleNotice)));
            // The message is the given version placed between two decoded strings; the box has no
            // owner context and an empty-bodied action.
            FormBuilder.BuildGroupBox(ObjectConverters.CastEntry<string>(ConfigStore.ResolveString(6, 1470444194, null), '\u0091', 'à'), ObjectConverters.CastEntry<string>(MainWindow2.JoinStrings<string, string, string>(MainForm2.DecodeString(1857159684, 4, 1, typeof(ResourceLoader4.ResourceIds)), version, StringTable.DecodeTypedEntry(8, typeof(ViewRenderer.ha), 968264140), 704, 720), 'ɣ', 'Ȓ'), (g.HostContext)null, (TextValue)StringTable.DecodeEntry('£', 'M', 1811722170, 1), action as g.EventBinding.ActionTask, (Flag)true);
        }
        /// <summary>
        /// Offers an update through a labelled-button dialog. Confirming sends the details text to
        /// the host through PendingMessage.SendText; cancelling runs the cached EventCallback
        /// delegate, which does nothing. The title and label are built from decoded strings
        /// combined with the version and the details.
        /// </summary>
        private static void ShowUpdatePrompt(g.HostContext context, string version, string details)
        {
            object pending = default, confirmAction = default;
            object cancelAction;
            int state;
            byte[] encoded = PooledHttpClient.StreamingContent.encodedBytes;
            state = 1;
            while (true)
            {
                switch (state)
                {
                    case 0:
                    goto l2;
                    case 1:
                    break;
                    case 2:
                    goto l2;
                    case 3:
                    goto l0;
                    case 4:
                    goto l1;
                }
                // The pending object captures the context and the details for the confirm
                // callback, which runs after this method has returned.
                pending = new ActionMenu.PendingMessage();
                l0:
                (pending as ActionMenu.PendingMessage).Target = context;
                ((ActionMenu.PendingMessage)pending).Text = details;
                // The state after filling in the pending object comes from the encoded table.
                state = encoded[248] - 14;
            }
            l1:
            confirmAction = new g.EventBinding.ActionTask(new System.Action<object>(((ActionMenu.PendingMessage)pending).SendText));
            // EventCallback is created on first use from CallbackHolder.Instance.HandleEvent and
            // then reused.
            System.Action<object> handler = ActionMenu.CallbackHolder.EventCallback;
            if (handler != null)
            {
                goto l3;
            }
            l2:
            handler = new System.Action<object>(ActionMenu.CallbackHolder.Instance.HandleEvent);
            ActionMenu.CallbackHolder.EventCallback = handler;
            l3:
            cancelAction = new g.EventBinding.ActionTask(handler);
            // The pending object's Target, which is the context passed in, supplies the owner, the
            // resource text under ResourceIdTt and the button text under ResourceIdVx.
            FormBuilder.BuildLabeledButton(ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(0, 331855921, 8L, version), '\u0082', 'ó'), new y.lq(MainWindow2.JoinStrings<string, string, string>(StringDecryptor.DecodeString(0, 331855897, 2L, details), version, ConfigStore.ResolveString(1, 1470444218, null), 247, 231)), ((ActionMenu.PendingMessage)pending).Target, Helpers.LookupTable.ConvertItem<y.CommandTarget>(StringDecryptor.ExtractValue<y.Context>((pending as ActionMenu.PendingMessage).Target, 'ϻ', 'Ϣ'), PayloadHelpers.ResourceIds.ResourceIdTt, 641, '˖'), confirmAction as g.EventBinding.ActionTask, ((y.Context)(pending as ActionMenu.PendingMessage).Target).t().b(PayloadHelpers.ResourceIds.ResourceIdVx), cancelAction as g.EventBinding.ActionTask, (Flag)true);
        }
        /// <summary>
        /// Builds a panel titled by the ResourceIdR text with Accessor.r as content, then rewrites
        /// a shared table entry.
        /// </summary>
        internal static void NotifyChannel(g.HostContext context)
        {
            FormBuilder.BuildPanel(Helpers.LookupTable.ConvertItem<y.CommandTarget>(StringDecryptor.ExtractValue<y.Context>(context, 'Ȅ', 'ȝ'), PayloadHelpers.ResourceIds.ResourceIdR, 333, 'Ě'), Accessor.r, context);
            // * binds tighter than &, so this stores (entry 167 times entry 171) masked with 213,
            // a value between 0 and 213.
            PooledHttpClient.Offsets[167] = PooledHttpClient.Offsets[167] * PooledHttpClient.Offsets[171] & 213;
        }
        /// <summary>
        /// Forwards to SendDisplayName; DispatchMenuAction calls it for the jp branch.
        /// </summary>
        internal static void SendPreview(g.HostContext context)
        {
            SendDisplayName(context);
        }
        /// <summary>
        /// Empty handler; DispatchMenuAction calls it when the item code equals lt.Action2.w.
        /// </summary>
        internal static void HandleNothing(g.HostContext context)
        {
        }
        /// <summary>
        /// Empty handler with the same signature as the other menu handlers.
        /// </summary>
        internal static void HandleIdle(g.HostContext context)
        {
        }
        /// <summary>
        /// Builds and shows a form offering the choices from FormBuilder.CreateChoices. The
        /// preselected index comes from the context's current name, the same
        /// FormBuilder.ResolveName value RunStateMachine tests. A DialogState holding the context
        /// and the optional Binding receives the selection and close events. The form is returned
        /// after ff() has been called on it.
        /// </summary>
        internal static g.Component2 BuildDialogForm(g.HostContext context, y.Binding choice)
        {
            object choices = default;
            object dialogState;
            int selectedIndex, state;
            char[] resourceChars = ResourceStrings.charBuffer;
            // Construction always starts by creating the state object, so the walk begins at l1.
            goto l1;
            l0:
            switch (state)
            {
                case 0:
                    goto l4;
                case 1:
                    goto l2;
                case 2:
                    goto l2;
                case 3:
                    goto l3;
                case 4:
                    goto l1;
                case 5:
                    break;
            }
            // Values not listed in the switch reach this line, which derives a new state from the
            // resource table.
            state = resourceChars[64] - 48045;
            goto l0;
            l1:
            dialogState = new ActionMenu.DialogState();
            // Both callbacks read these fields later, so they are set before the form is built.
            l2:
            ((ActionMenu.DialogState)dialogState).Context = context;
            ((ActionMenu.DialogState)dialogState).Choice = choice;
            state = 3;
            goto l0;
            l3:
            TrackedList<y.ColumnKey> choiceList = FormBuilder.CreateChoices();
            // Copies the list into an array sized by GetCount, which the builder takes as its
            // choice list.
            choices = choiceList.ToArrayCopy(new y.ColumnKey[choiceList.GetCount()]);
            l4:
            g.Component2.bv builder = new g.Component2.bv((y.Context)(dialogState as ActionMenu.DialogState).Context);
            // Sets the form text to the ResourceIdC resource text for this context.
            builder.aa(DesignSurface.EntryComparer.ToStringKey<TextValue>(Helpers.LookupTable.ConvertItem<y.CommandTarget>(StringDecryptor.ExtractValue<y.Context>(((ActionMenu.DialogState)dialogState).Context, 'ĕ', 'Č'), PayloadHelpers.ResourceIds.ResourceIdC, 451, 'Ɣ'), 207, 157));
            // FormBuilder.ReadCount turns the current name into the index that starts selected.
            selectedIndex = FormBuilder.ReadCount(FormBuilder.ResolveName(((ActionMenu.DialogState)dialogState).Context));
            // Selection events go to DialogState.OnSelectionChanged, which can change the session
            // and close the form.
            builder.w(choices as y.ColumnKey[], selectedIndex, new g.EventBinding.ActionTask(new System.Action<object>((dialogState as ActionMenu.DialogState).OnSelectionChanged)));
            // ly() produces the form; am(true), the FormClosed hook and ff() are applied to it in
            // that order before it is returned.
            g.Component2 form = builder.ly();
            ((g.Disposable)form).am(LookupException.ToFlag(true, 440, 441));
            ((g.Disposable)form).aa(new g.EventBinding.bg(new System.Windows.Forms.FormClosedEventHandler((dialogState as ActionMenu.DialogState).OnFormClosed)));
            ((g.HostContext)form).ff();
            return form;
        }
        /// <summary>
        /// Carries the context into Run so the Worker built by ShowDeferredDialog can call
        /// ProcessAttachment later without arguments.
        /// </summary>
        private sealed class ActionClosure
        {
            /// <summary>
            /// Set by ShowDeferredDialog before the Run delegate is created.
            /// </summary>
            public g.HostContext Owner;
            public ActionClosure()
            {
            }
            internal void Run()
            {
                // Runs the full check with both the version comparison and the result dialogs
                // enabled.
                ActionMenu.ProcessAttachment(Owner, LookupException.ToFlag(true, 599, 598), LookupException.ToFlag(true, 596, 597));
            }
            /// <summary>
            /// InitializeResolver is called before any member of this class is used; every nested
            /// class here has the same static constructor.
            /// </summary>
            [System.Security.SecuritySafeCritical]
            static ActionClosure()
            {
                ResourceLoader4.InitializeResolver();
            }
        }

        /// <summary>
        /// Holds one shared instance and three lazily created delegates used as dialog button
        /// actions; the three handler methods have empty bodies.
        /// </summary>
        [System.SerializableAttribute()]

        internal sealed class CallbackHolder
        {
            /// <summary>
            /// Created in the static constructor, so the delegates built from its methods all share
            /// this one object.
            /// </summary>
            public static readonly ActionMenu.CallbackHolder Instance;
            /// <summary>
            /// Filled on first use by ShowErrorDialog, ShowUpToDate and ShowUpdatePrompt
            /// respectively, and reused after that.
            /// </summary>
            public static System.Action<object> ExceptionHandler, NoticeHandler, EventCallback;

            [System.Security.SecuritySafeCritical]
            static CallbackHolder()
            {
                ResourceLoader4.InitializeResolver();
                Instance = new ActionMenu.CallbackHolder();
            }

            public CallbackHolder()
            {
            }

            /// <summary>
            /// Target of ExceptionHandler; receives the sender argument and does nothing with it.
            /// </summary>
            internal void HandleEmpty(object sender)
            {
            }
            internal void HandleNotice(object sender)
            {
            }
            internal void HandleEvent(object sender)
            {
            }
        }

        /// <summary>
        /// Keeps the context and text needed by the confirm button that ShowUpdatePrompt builds.
        /// </summary>
        private sealed class PendingMessage
        {
            public g.HostContext Target;
            public string Text;
            public PendingMessage()
            {
            }
            /// <summary>
            /// Sends the stored text to the stored context through ResourceCache.n when the confirm
            /// action runs.
            /// </summary>
            internal void SendText(object sender)
            {
                ResourceCache.n(Target, ObjectConverters.CastEntry<string>(Text, 'ʛ', '˪'));
            }
            [System.Security.SecuritySafeCritical]
            static PendingMessage()
            {
                ResourceLoader4.InitializeResolver();
            }
        }

        /// <summary>
        /// Shared state for the choice form built by BuildDialogForm: the context whose session may
        /// change, and an optional Binding that is told when the form closes.
        /// </summary>
        private sealed class DialogState
        {
            public g.HostContext Context;
            /// <summary>
            /// Null when the dialog is opened from DispatchMenuAction, in which case OnFormClosed
            /// does nothing.
            /// </summary>
            public y.Binding Choice;

            public DialogState()
            {
            }

            /// <summary>
            /// Handles a choice in the dialog. When BrowserHelpers2.QueryFlag holds for the sender,
            /// it reads the sender's index, sets a decoded settings key to false and saves. It then
            /// resolves that index to a label. A label that differs from the first two characters
            /// of the default value is applied to the session, and the sender's form is then
            /// closed.
            /// </summary>
            internal void OnSelectionChanged(object sender)
            {
                System.Windows.Forms.RadioButton button = null;
                System.IComparable<TextValue> label = null;
                int state;
                byte[] buffers = Buffers.Table;
                // State 5 breaks out of the switch into the QueryFlag test; state 8 returns
                // without changes.
                state = 5;
                l0:
                switch (state)
                {
                    case 0:
                    goto l4;
                    case 1:
                    goto l9;
                    case 2:
                    goto l5;
                    case 3:
                    break;
                    case 4:
                    goto l8;
                    case 5:
                    break;
                    case 6:
                    goto l3;
                    case 7:
                    goto l10;
                    case 8:
                    goto l10;
                }
                button = (g.IReadyState)sender;
                // If QueryFlag is false, state 8 ends the handler, leaving settings, session and
                // form unchanged.
                if (!BrowserHelpers2.QueryFlag<g.IReadyState>((g.IReadyState)(object)button, 393, 'ƈ'))
                {
                    goto l2;
                }
                int next1 = buffers[16] / 8;
                l1:
                state = next1;
                goto l0;
                l2:
                next1 = 8;
                goto l1;
                // The index comes from the sender itself, so the chosen entry rather than a stored
                // selection decides the label.
                l3:
                int index = ControlHelpers.ReadCount<g.IReadyState>((object)button as g.IReadyState, 910, 900);
                SettingsStore.SettingsSnapshot config = NodeHandle.LoadPayload<SettingsStore>(WindowHelper.ConvertHandle<y.Context>(Context, '̅', 'ͬ'), 'Ã', 137);
                // The setting is written as false and saved before the label is compared, so it
                // changes even when the session is left as it is.
                config.SetBool(ObjectConverters.CastEntry<string>(MainForm2.DecodeString(1857159785, 0, 4, typeof(FormBuilder)), 'ͧ', '̖'), LookupException.ToFlag(false, 766, 767));
                config.Save();
                label = FormBuilder.ResolveLabel(index);
                l4:
                state = 2;
                goto l0;
                // The comparison uses Slice(0, 2), only the first two characters of the default
                // value; an equal label takes state 1 and skips ApplySession.
                l5:
                if (!(bool)!((object)label as TextValue).ConvertTo((object)MainWindow.CreateDefault(880, 858).d().Slice(0, 2)))
                {
                    goto l7;
                }
                int next2 = 4;
                l6:
                state = next2;
                goto l0;
                l7:
                next2 = 1;
                goto l6;
                // Applies the chosen label to the context's session with a true flag, then runs on
                // to close the form.
                l8:
                FormBuilder.ApplySession(Context, new y.ErrorSink((string)((object)label as TextValue)), (Flag)true);
                // Closes the form that owns the sender, whether or not the session was changed.
                l9:
                ((g.Disposable)(g.Component2)(object)((g.IReadyState)(object)button).c).ee();
                l10:;
            }

            /// <summary>
            /// Passes lt.o to the Binding given to BuildDialogForm once the form has closed; with
            /// no Binding it does nothing.
            /// </summary>
            internal void OnFormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
            {
                int state = 4;
                l0:
                switch (state)
                {
                    case 0:
                    break;
                    case 1:
                    goto l4;
                    case 2:
                    goto l3;
                    case 3:
                    goto l4;
                    case 4:
                    break;
                    case 5:
                    goto l4;
                }
                // A null Choice takes state 1 and exits; otherwise state 2 runs the notification
                // at l3.
                if ((object)Choice == null)
                {
                    goto l2;
                }
                int next = 2;
                l1:
                state = next;
                goto l0;
                l2:
                next = 1;
                goto l1;
                l3:
                FormBuilder.AddMessage(Choice, lt.o);
                // Rewrites shared encoded entry 475 as (entry 475 OR entry 125) masked with 244,
                // so the stored byte is at most 244.
                PooledHttpClient.StreamingContent.encodedBytes[475] = (byte)(((uint)PooledHttpClient.StreamingContent.encodedBytes[475] | (uint)PooledHttpClient.StreamingContent.encodedBytes[125]) & 244u);
                l4:;
            }

            [System.Security.SecuritySafeCritical]
            static DialogState()
            {
                ResourceLoader4.InitializeResolver();
            }
        }

        /// <summary>
        /// Runs once before ActionMenu is first used.
        /// </summary>
        [System.Security.SecuritySafeCritical]
        static ActionMenu()
        {
            ResourceLoader4.InitializeResolver();
            // Fallback is readonly, so this is its only assignment; it comes from
            // ConnectionPolicy.BuildText, converted by CastEntry.
            Fallback = ObjectConverters.CastEntry<string>(ConnectionPolicy.BuildText(2, 11, 847213561), '͢', '̓');
        }
    }
}

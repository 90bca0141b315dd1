/*
 * Keeps a download row's notification in step with its state. Refresh decides from Mode and a
 * force flag whether the bound row is reported changed through BindingCache. Subscribe packs six
 * notification arguments into an ActionState and posts it to Cache. UpdateNotification resolves
 * those same arguments into a finished notification: it picks the click command, the ongoing
 * state, icons and a custom row view by Mode, and reconciles alert, sound and vibrate with the
 * Notice settings read from SharedContext before handing everything to a Dispatcher2 run on a
 * Worker. For Archive items it can also register a summary message with the elapsed time.
 */
using System;
using y;

namespace Utilities
{
	internal sealed partial class Downloader
	{
		/// <summary>
		/// Reports the row at Lookup as changed when Mode is one of the active kinds, when force is
		/// set, or when the Audio check below passes; otherwise it does nothing.
		/// </summary>
		internal void Refresh(bool force)
		{
			// Six kinds count as active here; Audio is tested separately below, and Script, Xml,
			// Video and any other kind never pass this test.
			bool isActive = Mode == ErrorCodes2.ContentKind.Text
				|| Mode == ErrorCodes2.ContentKind.Json
				|| Mode == ErrorCodes2.ContentKind.Archive
				|| Mode == ErrorCodes2.ContentKind.Document
				|| Mode == ErrorCodes2.ContentKind.Image
				|| Mode == ErrorCodes2.ContentKind.Css;

			Flag changed = LookupException.ToFlag(isActive | force, 456, 457);
			Flag notify;
			// When EvaluateCondition accepts changed, that flag is used as it is. Otherwise the
			// Audio flag is OR-ed in, either alone or first intersected with Badge, so a playing
			// item can still trigger a refresh.
			if (ControlHost.EvaluateCondition(changed, 'Â', 136))
			{
				notify = changed;
			}
			else
			{
				Flag playing = LookupException.ToFlag(Mode == ErrorCodes2.ContentKind.Audio, 368, 369);
				notify = changed | (ControlHost.EvaluateCondition(playing, '²', 251) ? playing : ResponseHelper.IntersectBits(playing, Badge, 33, '7'));
			}

			if ((bool)notify)
			{
				BindingCache.RowChanged(this, Lookup);
			}
		}

		/// <summary>
		/// Copies the arguments into a fresh ActionState, with this Downloader stored in it, and
		/// queues its Run delegate through Cache.
		/// </summary>
		private void Subscribe(TextValue title, Flag primary, Flag secondary, Flag alert, Flag sound, Flag vibrate)
		{
			ActionState state = new ActionState();
			state.aot = this;
			state.d = title;
			state.aos = primary;
			state.q = secondary;
			state.u = alert;
			state.v = sound;
			state.p = vibrate;

			// When Cache is null the state is built and then dropped, so nothing is queued.
			if (Cache != null)
			{
				MainForm.u<Action, Binding>(Cache, new Action(state.Run), 778, 851);
			}
		}

		/// <summary>
		/// Builds or updates the notification for the current Mode. Depending on the checks below,
		/// it either applies the active row through Bootstrap or fills a Dispatcher2 with the
		/// resolved values and runs it on a Worker. An Archive item may also get a summary message.
		/// </summary>
		private void UpdateNotification(TextValue title, Flag primary, Flag secondary, Flag alert, Flag sound, Flag vibrate)
		{
			Command command = null;
			int iconId = 0;
			int typeIconId = 0;

			// Only these seven kinds get a click Command; for any other kind command stays null
			// unless the Archive branch below assigns the open command.
			if (Mode == ErrorCodes2.ContentKind.Audio
				|| Mode == ErrorCodes2.ContentKind.Text
				|| Mode == ErrorCodes2.ContentKind.Script
				|| Mode == ErrorCodes2.ContentKind.Archive
				|| Mode == ErrorCodes2.ContentKind.Json
				|| Mode == ErrorCodes2.ContentKind.Xml
				|| Mode == ErrorCodes2.ContentKind.Document)
			{
				command = new Command(SharedContext, ServiceEndpoints.PrimaryBinding);
				// Starts from the default row id and switches to Cursor only when the
				// OngoingNotice setting passes CheckFlag.
				ActiveRowId = ServiceEndpoints.DefaultMaxItems;
				if (TextLoader.CheckFlag(MainForm2.OngoingNotice(SharedContext), 'ɜ', 'ɰ'))
				{
					ActiveRowId = Cursor;
				}
			}

			// The OngoingNotice setting is the default. Video always forces false, and Archive,
			// Text, Script and Json always force true.
			Flag ongoing = MainForm2.OngoingNotice(SharedContext);
			if (Mode == ErrorCodes2.ContentKind.Video)
			{
				ongoing = LookupException.ToFlag(false, 553, 552);
			}
			else if (Mode == ErrorCodes2.ContentKind.Archive
				|| Mode == ErrorCodes2.ContentKind.Text
				|| Mode == ErrorCodes2.ContentKind.Script
				|| Mode == ErrorCodes2.ContentKind.Json)
			{
				ongoing = LookupException.ToFlag(true, 182, 183);
			}

			IComparable<TextValue> fullName = SyncedOperation.CombineValues<TextValue, TextValue>(title, Anchor2, 633, 593);

			// shouldApply is built in two steps. Json alone is enough; otherwise Document counts
			// only when IsEnabled2 is negated. applyCheck then narrows the result by the negation
			// of FooterToggleY.
			Flag isJson = LookupException.ToFlag(Mode == ErrorCodes2.ContentKind.Json, 752, 753);
			Flag shouldApply;
			if (ControlHost.EvaluateCondition(isJson, 'ú', 176))
			{
				shouldApply = isJson;
			}
			else
			{
				Flag isDocument = LookupException.ToFlag(Mode == ErrorCodes2.ContentKind.Document, 886, 887);
				shouldApply = ResourceLoader3.CombineItems(isJson, ControlHost.EvaluateCondition(isDocument, 'ɵ', 572) ? isDocument : ResponseHelper.IntersectBits(isDocument, ProcessingService.Negate(IsEnabled2, 'Μ', 'δ'), 82, 'D'), 633, 'Ȉ');
			}

			Flag applyCheck;
			if (ControlHost.EvaluateCondition(shouldApply, '̡', 872))
			{
				applyCheck = shouldApply;
			}
			else
			{
				applyCheck = ResponseHelper.IntersectBits(shouldApply, ProcessingService.Negate(ServiceEndpoints.FooterToggleY, '*', '\u0002'), 667, 'ʍ');
			}

			// On this branch only Bootstrap.Apply runs, and no icons, row view or dispatcher are
			// built. The summary step at the end still runs.
			if (TextLoader.CheckFlag(applyCheck, '\u038B', 'Χ'))
			{
				Bootstrap.Apply(SharedContext, ActiveRowId);
			}
			else
			{
				Flag isDocument = LookupException.ToFlag(Mode == ErrorCodes2.ContentKind.Document, 406, 407);
				// A Document item with IsEnabled2 skips the notification build entirely.
				Flag skipCheck = ControlHost.EvaluateCondition(isDocument, 'ϋ', 898) ? isDocument : ResponseHelper.IntersectBits(isDocument, IsEnabled2, 519, 'ȑ');

				if (!TextLoader.CheckFlag(skipCheck, 'Ə', 'ƣ'))
				{
					// The default icon pair, which switches to the H/K pair when Buffered is set.
					// The mode branches below override it: Audio keeps the same pairs, Text/Script
					// use D/G or J/M, and Archive uses C/F or I/L.
					iconId = ServiceEndpoints.ZeroB;
					typeIconId = ServiceEndpoints.ZeroE;
					if (TextLoader.CheckFlag(Buffered, '\u0017', ';'))
					{
						iconId = ServiceEndpoints.ZeroH;
						typeIconId = ServiceEndpoints.ZeroK;
					}

					if (Mode == ErrorCodes2.ContentKind.Audio)
					{
						iconId = ServiceEndpoints.ZeroB;
						typeIconId = ServiceEndpoints.ZeroE;
						if (TextLoader.CheckFlag(Buffered, 'ϯ', 'σ'))
						{
							iconId = ServiceEndpoints.ZeroH;
							typeIconId = ServiceEndpoints.ZeroK;
						}
					}
					else if (Mode == ErrorCodes2.ContentKind.Text || Mode == ErrorCodes2.ContentKind.Script)
					{
						iconId = ServiceEndpoints.ZeroD;
						typeIconId = ServiceEndpoints.ZeroG;
						if (TextLoader.CheckFlag(Buffered, 'Ϯ', 'ς'))
						{
							iconId = ServiceEndpoints.ZeroJ;
							typeIconId = ServiceEndpoints.ZeroM;
						}
					}
					else if (Mode == ErrorCodes2.ContentKind.Archive)
					{
						iconId = ServiceEndpoints.ZeroC;
						typeIconId = ServiceEndpoints.ZeroF;
						if (TextLoader.CheckFlag(Buffered, 'ς', 'Ϯ'))
						{
							iconId = ServiceEndpoints.ZeroI;
							typeIconId = ServiceEndpoints.ZeroL;
						}
					}

					// Nothing is dispatched unless the ShowNotice setting passes CheckFlag.
					if (TextLoader.CheckFlag(MainForm2.ShowNotice(SharedContext), 'ϲ', 'Ϟ'))
					{
						Dispatcher2 dispatcher = new Dispatcher2 { aow = this };

						// The custom row view is built only when SenaryToggle passes; otherwise
						// the dispatcher gets only the plain values.
						if (TextLoader.CheckFlag(ServiceEndpoints.SenaryToggle, '̼', '̐'))
						{
							// Context2 is created once and reused, except in Xml mode, where it is
							// rebuilt on every call.
							if (Context2 == null || Mode == ErrorCodes2.ContentKind.Xml)
							{
								// Buffered items get the upload row layout instead of the download
								// layout.
								int layoutId = ResourceLoader4.layout.download_notif_row;
								if (TextLoader.CheckFlag(Buffered, 'N', 'b'))
								{
									layoutId = ResourceLoader4.layout.upload_notif_row;
								}

								Context2 = new g.Listener(ObjectConverters.CastEntry<string>(HelperError.GetLabel<Context>(Host, 41, '!'), 'ţ', 'Ē'), layoutId);
								DesignSurface.WriteHeader<g.Listener>(Context2, ResourceLoader4.ViewIds.FILE_TYPE, typeIconId, 381, 272);
								// The new row starts with progress 0 out of 100.
								Helpers.Dispatch<g.Listener>(Context2, ResourceLoader4.ViewIds.FILE_PROGRESS, 100, 0, LookupException.ToFlag(true, 292, 293), 'ǡ', 468);
								SessionHandler.BindHandler<ColumnKey, g.Listener>(Context2, ResourceLoader4.ViewIds.FILE_NAME, ResponseHolder.CastToNode<TextValue>(Anchor2, 488, 481), 197, 229);
								if (IsBusy2)
								{
									// The size field is filled at creation only when IsBusy2 is
									// set.
									SessionHandler.BindHandler<ColumnKey, g.Listener>(Context2, ResourceLoader4.ViewIds.FILE_SIZE, BrowserHelpers2.ConvertToUrlToken<string>(DecodeString(15L, 4, 568811460), '̹', 828), 675, 643);
								}

								object displayInfo = SessionFactory.GetInstance(Host).g(GetDisplayName(), LookupException.ToFlag(false, 143, 142));
								object iconBinding = null;
								// The row icon is queried for the path made from Source, a decoded
								// separator and Anchor2. It is bound only when the result is a
								// RowIcon.
								object iconSource = ResourceLoader2.QueryIcon(Host, new Context2(SyncedOperation.CombineValues<TextValue, TextValue>(RequestHelper.ConcatValues<TextValue, string>(Source, StringTable.DecodeEntry('0', 'E', 1811721916, 7), 592, 'ɥ'), Anchor2, 163, 139)), displayInfo as TextValue);
								RowIcon rowIcon = iconSource as RowIcon;
								if (rowIcon != null)
								{
									iconBinding = BrowserHelpers2.ReadContent<g.IContentProvider>((g.IContentProvider)rowIcon, 315, 320);
									MainWindow2.DispatchCommand<g.Binding, g.Listener>(Context2, ResourceLoader4.ViewIds.FILE_ICON, iconBinding as g.Binding, '\u0002', 58);
								}
							}

							// A finished Archive item shows full progress (100 of 100), refreshes
							// its name, size and time, and gets an open command.
							if (Mode == ErrorCodes2.ContentKind.Archive)
							{
								Helpers.Dispatch<g.Listener>(Context2, ResourceLoader4.ViewIds.FILE_PROGRESS, 100, 100, LookupException.ToFlag(false, 623, 622), '˹', 716);

								object sizeText = DataFormatter.FormatSize(ContentLength);
								// When ContentLength equals the value from GetMeasure, the
								// formatted size is replaced by a decoded text entry.
								if (ContentLength == MainWindow.GetMeasure(438, 501))
								{
									sizeText = ObjectConverters.CastEntry<string>(StringTable.DecodeTypedEntry(4, typeof(DownloadViews.ActionState), 968264336), 'ʌ', '˽');
								}

								SessionHandler.BindHandler<ColumnKey, g.Listener>(Context2, ResourceLoader4.ViewIds.FILE_NAME, ResponseHolder.CastToNode<TextValue>(Anchor2, 210, 219), 416, 384);
								SessionHandler.BindHandler<ColumnKey, g.Listener>(Context2, ResourceLoader4.ViewIds.FILE_SIZE, ResponseHolder.CastToNode<TextValue>((TextValue)sizeText, 627, 634), 576, 608);
								SessionHandler.BindHandler<ColumnKey, g.Listener>(Context2, ResourceLoader4.ViewIds.FILE_TIME, ResponseHolder.CastToNode<TextValue>(Memo, 640, 649), 360, 328);
								DesignSurface.WriteHeader<g.Listener>(Context2, ResourceLoader4.ViewIds.FILE_TYPE, typeIconId, 341, 312);

								// The open command targets the same Source and Anchor2 path as the
								// icon lookup.
								Command openCommand = new Command(Command.r);
								Context2 openTarget = new Context2(SyncedOperation.CombineValues<TextValue, TextValue>(RequestHelper.ConcatValues<TextValue, string>(Source, StringTable.DecodeEntry('µ', 'g', 1811721913, 2), 48, '\u0005'), Anchor2, 600, 624));
								Apply<TextValue, ColumnValue, Command>(openCommand, ConfigStore.ConfigSnapshot.CreateLookup<Context2>(openTarget, 511, 'ƚ'), SessionFactory.GetInstance(Host).g(GetDisplayName(), LookupException.ToFlag(false, 891, 890)), 132, 199);
								SessionHandler.ResolveOwner<Context, Command>(Host, 0, openCommand, 0, 850, 822);

								// ClickMode 1 never attaches the open command. For any other mode,
								// FooterToggleT must pass, or else ClickMode must be 2.
								if (MainForm2.ClickMode(Host) != 1)
								{
									Flag footerToggle = ServiceEndpoints.FooterToggleT;
									if (TextLoader.CheckFlag(ControlHost.EvaluateCondition(footerToggle, 'ñ', 184) ? footerToggle : ResponseHelper.IntersectBits(footerToggle, LookupException.ToFlag(MainForm2.ClickMode(Host) == 2, 488, 489), 779, '̝'), 'Æ', 'ê'))
									{
										command = openCommand;
									}
								}

								SessionFactory.GetInstance(Host).g(GetDisplayName(), LookupException.ToFlag(false, 835, 834));

								object previewBinding = null;
								// A preview is loaded from cache when ShowPreview passes as it is.
								// Otherwise it is loaded only when ResourceCache.l or
								// ResourceCache.fs also reports Anchor2.
								Flag previewEnabled = MainForm2.ShowPreview(Host);
								Flag showPreview;
								if (!ControlHost.EvaluateCondition(previewEnabled, '7', 126))
								{
									Flag cached = ResourceCache.l(Host, Anchor2);
									showPreview = ResponseHelper.IntersectBits(previewEnabled, ControlHost.EvaluateCondition(cached, '½', 247) ? cached : ResourceLoader3.CombineItems(cached, ResourceCache.fs(Host, Anchor2), 913, 'Ϡ'), 722, '˄');
								}
								else
								{
									showPreview = previewEnabled;
								}

								if (TextLoader.CheckFlag(showPreview, 'ϗ', 'ϻ'))
								{
									previewBinding = ResourceLoader2.LoadFromCache(Host, SyncedOperation.CombineValues<TextValue, TextValue>(RequestHelper.ConcatValues<TextValue, string>(Source, StringTable.DecodeEntry('ã', '9', 1811721913, 2), 188, '\u0089'), Anchor2, 635, 595), LookupException.ToFlag(true, 155, 154));
									MainWindow2.DispatchCommand<g.Binding, g.Listener>(Context2, ResourceLoader4.ViewIds.FILE_ICON, (g.Binding)previewBinding, '.', 22);
								}
							}
							else if (Mode == ErrorCodes2.ContentKind.Text || Mode == ErrorCodes2.ContentKind.Script)
							{
								DesignSurface.WriteHeader<g.Listener>(Context2, ResourceLoader4.ViewIds.FILE_TYPE, typeIconId, 681, 708);
								// Text and Script rows show live progress: Progress out of 100.
								Helpers.Dispatch<g.Listener>(Context2, ResourceLoader4.ViewIds.FILE_PROGRESS, 100, Progress, LookupException.ToFlag(false, 784, 785), '̄', 817);
							}
							else if (Mode == ErrorCodes2.ContentKind.Audio)
							{
								DesignSurface.WriteHeader<g.Listener>(Context2, ResourceLoader4.ViewIds.FILE_TYPE, typeIconId, 410, 503);
							}
						}

						// The alert argument is first narrowed by NoticeAlert, then by a per-mode
						// setting: Archive uses NoticeFinished, Text uses NoticeRunning and Audio
						// uses NoticeAudio. Any other mode fails this step unless an earlier check
						// short-circuits.
						Flag alertCheck = ControlHost.EvaluateCondition(alert, 'Ñ', 152) ? alert : ResponseHelper.IntersectBits(alert, MainForm2.NoticeAlert(SharedContext), 183, '¡');
						Flag alertResult;
						if (!ControlHost.EvaluateCondition(alertCheck, '̡', 872))
						{
							Flag finished = LookupException.ToFlag(Mode == ErrorCodes2.ContentKind.Archive, 1000, 1001);
							Flag stateMatch = ControlHost.EvaluateCondition(finished, 'Ǖ', 412) ? finished : ResponseHelper.IntersectBits(finished, MainForm2.NoticeFinished(SharedContext), 41, '?');
							if (!ControlHost.EvaluateCondition(stateMatch, 'Ȅ', 590))
							{
								Flag running = LookupException.ToFlag(Mode == ErrorCodes2.ContentKind.Text, 989, 988);
								stateMatch = ResourceLoader3.CombineItems(stateMatch, ControlHost.EvaluateCondition(running, 'Ͳ', 827) ? running : ResponseHelper.IntersectBits(running, MainForm2.NoticeRunning(SharedContext), 1002, 'ϼ'), 175, 'Þ');
							}

							if (!ControlHost.EvaluateCondition(stateMatch, 'Ơ', 490))
							{
								Flag playing = LookupException.ToFlag(Mode == ErrorCodes2.ContentKind.Audio, 40, 41);
								stateMatch = ResourceLoader3.CombineItems(stateMatch, ControlHost.EvaluateCondition(playing, 'ƙ', 464) ? playing : ResponseHelper.IntersectBits(playing, MainForm2.NoticeAudio(SharedContext), 670, 'ʈ'), 713, 'ʸ');
							}

							alertResult = ResponseHelper.IntersectBits(alertCheck, stateMatch, 866, 'ʹ');
						}
						else
						{
							alertResult = alertCheck;
						}

						// The result is rebuilt as a plain true or false flag before it is stored.
						if (TextLoader.CheckFlag(alertResult, 's', '_'))
						{
							alert = LookupException.ToFlag(true, 332, 333);
						}
						else
						{
							alert = LookupException.ToFlag(false, 882, 883);
						}

						// Sound follows the same pattern as the alert: it is narrowed by
						// NoticeSound, then by the same per-mode setting.
						Flag soundCheck = ControlHost.EvaluateCondition(sound, 'ͥ', 812) ? sound : ResponseHelper.IntersectBits(sound, MainForm2.NoticeSound(SharedContext), 589, 'ɛ');
						Flag soundResult;
						if (!ControlHost.EvaluateCondition(soundCheck, '÷', 190))
						{
							soundResult = soundCheck & ((Flag)(Mode == ErrorCodes2.ContentKind.Archive) && MainForm2.NoticeFinished(SharedContext)
								|| (Flag)(Mode == ErrorCodes2.ContentKind.Text) && MainForm2.NoticeRunning(SharedContext)
								|| (Flag)(Mode == ErrorCodes2.ContentKind.Audio) && MainForm2.NoticeAudio(SharedContext));
						}
						else
						{
							soundResult = soundCheck;
						}

						if ((bool)soundResult)
						{
							sound = (Flag)true;
						}
						else
						{
							sound = (Flag)false;
						}

						// Vibrate needs the argument, NoticeVibrate and the matching per-mode
						// setting all together. For example, an Archive item with vibrate true,
						// NoticeVibrate true and NoticeFinished false ends up false.
						Flag vibrateCheck = vibrate && MainForm2.NoticeVibrate(SharedContext)
							&& ((Flag)(Mode == ErrorCodes2.ContentKind.Archive) && MainForm2.NoticeFinished(SharedContext)
								|| (Flag)(Mode == ErrorCodes2.ContentKind.Text) && MainForm2.NoticeRunning(SharedContext)
								|| (Flag)(Mode == ErrorCodes2.ContentKind.Audio) && MainForm2.NoticeAudio(SharedContext));

						if ((bool)vibrateCheck)
						{
							if (Mode == ErrorCodes2.ContentKind.Archive || Mode == ErrorCodes2.ContentKind.Text || Mode == ErrorCodes2.ContentKind.Audio)
							{
								vibrate = (Flag)true;
							}
						}
						else
						{
							vibrate = (Flag)false;
						}

						// The dispatcher receives the resolved values: the command, the combined
						// name, the ongoing flag, the small icon, the primary and secondary flags,
						// and the normalised alert, sound and vibrate.
						dispatcher.m = command;
						dispatcher.r = fullName as TextValue;
						dispatcher.i = ongoing;
						dispatcher.s = iconId;
						dispatcher.aou = primary;
						dispatcher.aov = secondary;
						dispatcher.j = alert;
						dispatcher.x = sound;
						dispatcher.c = vibrate;

						Worker worker = new Worker(new ActionWrapper(new Action(dispatcher.Invoke)));
						worker.j(Worker.u);
						worker.d();
					}
				}
			}

			// The summary message applies only to Archive items with a non-null Host, and only
			// when CdnToggle is set.
			Flag reportCheck = (Flag)(Mode == ErrorCodes2.ContentKind.Archive && Host != null) && ServiceEndpoints.CdnToggle;
			if ((bool)reportCheck)
			{
				IComparable<TextValue> suffix = (TextValue)StringDecryptor.DecodeString(4, 331856316, 3L, null);
				// Buffered items use DetailLabelB as the suffix instead of the decoded default.
				if ((bool)Buffered)
				{
					suffix = ServiceEndpoints.DetailLabelB;
				}

				// The message is Footer, a decoded separator, the duration of EndOffset minus
				// StartTicks, and the suffix, joined in that order.
				IComparable<TextValue> message = Footer + ResourceLoader3.DecodeString(1109386538, typeof(TabLayoutHost), 2, 6L) + DataFormatter.FormatDuration(EndOffset - StartTicks, 1d) + (suffix as TextValue);
				// The message is registered only when the ToastOnFinish setting is set.
				if ((bool)MainForm2.ToastOnFinish(Host))
				{
					Bootstrap.Register(Host, message as TextValue);
				}
			}
		}

		/// <summary>
		/// Finds the position of a decoded marker in Anchor2 and returns Anchor2 truncated at that
		/// position. When the search yields a negative index, a decoded fallback text is returned
		/// instead.
		/// </summary>
		private TextValue GetDisplayName()
		{
			int index = MessageHandler.ComputeLength<string, TextValue>(Anchor2, StringTable.DecodeEntry('\u0003', '\u0099', 1811721919, 0), 890, '̜');
			object name = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(1, 331856313, 2L, null), 'ɹ', 'Ȉ');
			if (index >= 0)
			{
				name = Anchor2.Truncate(index);
			}

			return (TextValue)name;
		}

		/// <summary>
		/// When CheckFlag accepts the negation of Buffered, the result comes from Execute.
		/// Otherwise the -1 from GetNoTicks is returned, so callers must treat -1 as "no tick
		/// count".
		/// </summary>
		internal long ComputeElapsedTicks()
		{
			if (TextLoader.CheckFlag(ProcessingService.Negate(Buffered, 'ǈ', 'Ǡ'), 'Ǳ', 'ǝ'))
			{
				return Execute();
			}

			return GetNoTicks();
		}

		/// <summary>
		/// A fixed -1 that marks the absence of a tick count.
		/// </summary>
		private long GetNoTicks()
		{
			return -1L;
		}
	}
}

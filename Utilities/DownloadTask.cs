using System;
using y;
namespace Utilities
{
	internal sealed class DownloadTask : Worker
	{
		internal TextValue Url;

		internal TextValue Target;

		internal Context Context;

		internal static int InstanceCount;

		internal static TextValue DefaultAgent;

		internal TextValue Referrer;

		internal TextValue Cookie;

		internal long RangeStart;

		internal long RangeEnd;

		internal Flag IsComplete;

		internal Flag IsFailed;

		internal Flag IsPaused;

		internal int BufferSize;

		internal int BytesRead;

		internal long BytesDone;

		internal long ResumeOffset;

		internal Downloader Job2;

		internal Flag IsCancelled;

		internal Flag IsBusy;

		internal int SegmentIndex;

		// While set, Downloader.FindEntry picks this segment itself (its own index) to split.
		internal Flag apr;

		private byte[] buffer;

		private TextValue lastMessage;

		internal Flag IsStarted;

		private int progressPercent;

		internal ResourceBase Connection;

		internal Flag IsAborted;

		internal Flag IsRetrying;

		internal Flag IsSkipping;

		internal Flag IsRedirected;

		internal Flag IsFinished;

		internal int PartLength;

		internal Flag IsStopRequested;

		internal long StartTime;

		internal long EndTime;

		internal bool Resumable;

		internal ContentHolder ResponseStream;

		internal Archive Archive;

		internal DataSink FileWriter;

		internal Context2 PathSink;

		private LookupException.Slot offset;

		internal long GetOffset()
		{
			return this.offset.Value;
		}

		internal TextValue FormatOffset(long value)
		{
			this.offset.Value = value;
			return (TextValue)ResponseHolder.ToText<object>(value, 440, 'Ǟ');
		}

		internal TextValue FormatRetry(int value)
		{
			// Only a value of exactly 1 sets the flag; any other value clears it. The value comes
			// back as decimal text. The same applies to the three methods below.
			this.IsSkipping = (Flag)(value == 1);
			return (TextValue)string.Concat((object)value);
		}

		internal TextValue FormatSkip(int value)
		{
			this.IsRedirected = (Flag)(value == 1);
			return (TextValue)string.Concat((object)value);
		}

		internal TextValue FormatLimit(int value)
		{
			this.IsRetrying = (Flag)(value == 1);
			return (TextValue)string.Concat((object)value);
		}

		internal TextValue FormatBusy(int value)
		{
			this.IsAborted = (Flag)(value == 1);
			return (TextValue)string.Concat((object)value);
		}

		internal long GetBytesDone()
		{
			return this.BytesDone;
		}

		internal void ResetResumeOffset()
		{
			// Only the resume point moves; BytesDone keeps its value.
			this.ResumeOffset = this.RangeStart;
		}

		internal void HandleOutcome(Flag outcome)
		{
			this.IsPaused = outcome;
			if (this.Job2.Mode == ErrorCodes2.ContentKind.Css)
			{
				this.IsStarted = (Flag)true;
			}
			if (ServiceEndpoints.FooterToggleU)
			{
				return;
			}
			// Outside the threaded stage this flushes first, then calls the connection, logging
			// any exception. In the threaded stage the job is reset or re-flagged depending on
			// IsStarted.
			if (this.Job2.Stage != Downloader.DownloadMode.Threaded)
			{
				PayloadHelpers.FlushWriter<Worker>(this, 210, 220);
				if (this.Connection != null)
				{
					try
					{
						this.Connection.DisposeResources();
					}
					catch (System.Exception ex)
					{
						ErrorLogger.o(ex);
					}
				}
				return;
			}
			if (this.IsStarted)
			{
				StringDecryptor.Reset(this.Job2);
			}
			else
			{
				StringDecryptor.ApplyFlag(this.Job2, false);
			}
		}

		internal Flag GetFailed()
		{
			return this.IsFailed;
		}

		internal long GetRangeEnd()
		{
			return this.RangeEnd;
		}

		internal long GetRangeStart()
		{
			return this.RangeStart;
		}

		internal int UpdateProgress()
		{
			// The denominator is the span still to fetch, RangeEnd minus ResumeOffset, without the
			// +1 of an inclusive end. With ResumeOffset 0, RangeEnd 999 and BytesDone 250 this
			// gives 25. After a full download BytesDone is 1000, so 1000 / 999 * 100 is about
			// 100.1, and the int cast truncates it to 100. When RangeEnd equals ResumeOffset the
			// span counts as 1, so one byte done gives 100.
			this.progressPercent = (int)(this.BytesDone / (double)System.Math.Max(1L, this.RangeEnd - this.ResumeOffset) * 100.0);
			return this.progressPercent;
		}

		public override void Execute()
		{
			// Buffered jobs take the upload path before FooterToggleU is checked, so that toggle
			// never blocks them.
			if (this.Job2.Buffered)
			{
				this.OpenAndTransfer();
				return;
			}
			if (ServiceEndpoints.FooterToggleU)
			{
				return;
			}
			if (this.Job2.Stage != Downloader.DownloadMode.Threaded)
			{
				this.TransferData();
				return;
			}
			this.Shutdown();
		}

		internal void OpenAndTransfer()
		{
			this.IsStarted = (Flag)false;
			this.IsComplete = (Flag)false;
			this.IsFailed = (Flag)false;
			this.IsFinished = (Flag)false;
			HttpResponse request = null;
			DataSink source = null;
			TextValue boundaryLine = SyncedOperation.CombineValues<TextValue, TextValue>(SyncedOperation.CombineValues<TextValue, TextValue>(DownloadViews.fallbackKey, DownloadViews.DefaultValue, 252, 212), DownloadViews.defaultKey, 303, 263);
			TextValue partHeader = SyncedOperation.CombineValues<TextValue, TextValue>(RequestHelper.ConcatValues<TextValue, string>(ValueHelpers.Concatenate<string, TextValue>(Downloader.DecodeString(0L, 0, 568811232), this.Job2.ResolveOwner(), 615, 525), ConnectionPolicy.BuildText(4, 10, 847214423), 285, 'Ĩ'), DownloadViews.defaultKey, 292, 268);
			TextValue headerEnd = DownloadViews.defaultKey;
			TextValue partEnd = DownloadViews.defaultKey;
			TextValue closingBoundary = SyncedOperation.CombineValues<TextValue, TextValue>(SyncedOperation.CombineValues<TextValue, TextValue>(DownloadViews.fallbackKey, DownloadViews.DefaultValue, 303, 263), DownloadViews.fallbackKey, 476, 500);
			try
			{
				this.Connection = DownloadViews.CreateWriter(Downloader.SharedContext, this.Url, this.Job2.IsRecording, this.Job2.IsBusy, this.Job2.IsArmed, (Flag)(this.SegmentIndex == 0), this.Job2.Buffered, (Flag)false, this.Job2.IsRetry);
				TextValue leading = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(7, 331856319, 0L, null), 'Ţ', 'ē');
				TextValue trailing = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(7, 331856319, 9L, null), '\u001F', 'n');
				if (ServiceEndpoints.DetailToggleQ)
				{
					// leading and trailing feed the length at line 244. When DetailToggleQ is set
					// they must stay equal to the pieces written at lines 262-264 and 314-315, in
					// the same order, or the declared length will not match the body sent.
					leading = SyncedOperation.CombineValues<TextValue, TextValue>(SyncedOperation.CombineValues<TextValue, TextValue>(boundaryLine, partHeader, 629, 605), headerEnd, 376, 336);
					trailing = SyncedOperation.CombineValues<TextValue, TextValue>(partEnd, closingBoundary, 955, 915);
				}
				if (ServiceEndpoints.DetailToggleC)
				{
					this.Connection.ww(ServiceEndpoints.Offset);
				}
				else
				{
					try
					{
						// The length is the range span plus the byte count of the framing text.
						// With RangeStart 0, RangeEnd 999 and 60 bytes of framing, this passes
						// 1059.
						this.Connection.wg(this.RangeEnd - this.RangeStart + RequestHelpers.ReadBytes<TextValue>(SyncedOperation.CombineValues<TextValue, TextValue>(leading, trailing, 862, 886), 728, 'ʛ').Length);
					}
					catch (FormatException)
					{
						// The fallback passes the same sum cast to int, which wraps for spans
						// above int.MaxValue.
						this.Connection.wg((int)(this.RangeEnd - this.RangeStart + RequestHelpers.ReadBytes<TextValue>(SyncedOperation.CombineValues<TextValue, TextValue>(leading, trailing, 746, 706), 835, '̀').Length));
					}
				}
				DownloadViews.Instance.RenderEntry(this.Connection, this.Job2);
				if (ServiceEndpoints.DetailToggleB || ServiceEndpoints.DetailToggleD)
				{
					DownloadViews.WriteField(this.Connection, this);
				}
				// IsRedirected and IsSkipping move as a pair. They are false/true while the
				// request is being opened and true/false once body bytes flow. The error paths
				// clear both.
				this.IsRedirected = (Flag)false;
				this.IsSkipping = (Flag)true;
				this.Connection.CreateClient();
				request = new HttpResponse(this.Connection.GetResponseStream().Stream);
				if (ServiceEndpoints.DetailToggleQ)
				{
					RequestHelpers.ItemComparer.WriteBuffer<HttpResponse>(request, RequestHelpers.ReadBytes<TextValue>(boundaryLine, 738, 'ʡ'), '?', 20);
					RequestHelpers.ItemComparer.WriteBuffer<HttpResponse>(request, RequestHelpers.ReadBytes<TextValue>(partHeader, 322, 'ā'), 'ů', 324);
					RequestHelpers.ItemComparer.WriteBuffer<HttpResponse>(request, RequestHelpers.ReadBytes<TextValue>(headerEnd, 806, 'ͥ'), 'ϋ', 992);
				}
				source = new DataSink(new Context2(this.Target), StringTable.DecodeTypedEntry(4, typeof(Helpers.NetworkComparer), 968265528));
				byte[] chunk = new byte[this.BufferSize];
				this.BytesRead = 0;
				// A range already covered before the first read skips the body entirely, unless a
				// stop was requested.
				if ((Flag)(this.ResumeOffset + this.BytesDone >= this.RangeEnd + 1L) && !this.IsStopRequested)
				{
					this.IsPaused = (Flag)true;
				}
				// IsRetrying false means the first chunk has not been written yet. While that
				// chunk is written, IsRetrying is true and IsAborted is false. The pair flips back
				// only after the write succeeds, so an exception mid-write leaves IsRetrying true.
				if (this.IsRetrying == (Flag)false)
				{
					this.IsRetrying = (Flag)true;
					this.IsAborted = (Flag)false;
					if (!this.IsPaused)
					{
						Delayer.a<DataSink>(source, this.RangeStart, 572, 575);
						this.BytesRead = ResourceLoader3.ReadChunk<DataSink>(source, chunk, 0, this.BufferSize, 1000, 998);
						FlowHelpers.WriteBuffer<HttpResponse>(request, chunk, 0, this.BytesRead, 581, 586);
						this.BytesDone += this.BytesRead;
						this.IsRetrying = (Flag)false;
						this.IsAborted = (Flag)true;
					}
				}
				// A chunked job larger than one buffer is split at most once per segment, because
				// PrepareRetry sets IsBusy. Otherwise IsBusy is set here so a later pass does not
				// split the segment.
				if (!this.IsPaused && !this.IsBusy && this.Job2.Chunked && (Flag)(this.Job2.ContentLength > this.BufferSize))
				{
					this.PrepareRetry();
				}
				else
				{
					this.IsBusy = (Flag)true;
				}
				this.IsRedirected = (Flag)true;
				this.IsSkipping = (Flag)false;
				// A negative read count means end of source. Reaching RangeEnd + 1 also ends the
				// loop, with BytesDone capped at RangeEnd minus ResumeOffset.
				while (!this.IsPaused)
				{
					this.BytesRead = SessionHandler.ReadValue<DataSink>(source, chunk, 458, 444);
					if (this.BytesRead < 0)
					{
						break;
					}
					FlowHelpers.WriteBuffer<HttpResponse>(request, chunk, 0, this.BytesRead, 275, 284);
					this.BytesDone += this.BytesRead;
					if ((Flag)(this.ResumeOffset + this.BytesDone >= this.RangeEnd + 1L) && !this.IsStopRequested)
					{
						this.BytesDone = this.RangeEnd - this.ResumeOffset;
						this.IsPaused = (Flag)true;
					}
				}
				if (ServiceEndpoints.DetailToggleQ)
				{
					RequestHelpers.ItemComparer.WriteBuffer<HttpResponse>(request, RequestHelpers.ReadBytes<TextValue>(partEnd, 682, '˩'), 'ġ', 266);
					RequestHelpers.ItemComparer.WriteBuffer<HttpResponse>(request, RequestHelpers.ReadBytes<TextValue>(closingBoundary, 848, '̓'), 'ç', 204);
				}
				HttpHeaderHelpers.Flush<HttpResponse>(request, 79, '\u000C');
				ContentHolder reply = this.Connection.GetContent();
				try
				{
					TextValue replyText = new TextValue(ResourceCache.hn(reply), MainForm2.DecodeString(1857159858, 6, 16, typeof(ShellPage.SessionConnector)));
					this.Job2.Lead = SyncedOperation.CombineValues<TextValue, TextValue>(this.Job2.Lead, replyText, 181, 157);
					this.Job2.Lead = RequestHelper.ConcatValues<TextValue, string>(this.Job2.Lead, StringTable.DecodeTypedEntry(7, typeof(FormBuilder.DataSetter), 968263988), 971, 'Ͼ');
					DownloadViews.Instance.OnEventRaised(Downloader.SharedContext, this, replyText);
				}
				catch (IoException ex)
				{
					ErrorLogger.o(ex);
				}
				if ((Flag)(this.ResumeOffset + this.BytesDone >= this.RangeEnd + 1L) && !this.IsStopRequested)
				{
					this.BytesDone = this.RangeEnd - this.ResumeOffset;
					this.IsFailed = (Flag)true;
				}
				this.IsComplete = (Flag)true;
			}
			catch (TransferException ex)
			{
				TextValue message = (TextValue)StringDecoder.DecodeString(null, 0, 1746458323);
				// Segment 0 of a chunked job, or a true ReadAlignment, cancels the job. Any other
				// segment is stopped and recorded via InsertEntry with the message, and Level is
				// set to its index.
				if (this.Job2.Chunked && (Flag)(this.SegmentIndex == 0) || MainForm2.ReadAlignment(this.Context))
				{
					this.Job2.AppendText(message + StringDecoder.DecodeString(null, 4, 1746457898) + ErrorLogger.s(ex));
					this.IsCancelled = (Flag)true;
				}
				else
				{
					this.IsStopRequested = (Flag)true;
					this.IsRedirected = (Flag)false;
					this.IsSkipping = (Flag)false;
					this.IsComplete = (Flag)true;
					this.Job2.Level = this.SegmentIndex;
					this.Job2.InsertEntry(this.SegmentIndex, message + StringDecoder.DecodeString(null, 7, 1746457897) + ErrorLogger.s(ex));
				}
			}
			catch (System.Exception ex)
			{
				ErrorLogger.o(ex);
				if ((object)ErrorLogger.s(ex) != null)
				{
					TextValue message = (TextValue)ResourceLoader3.DecodeString(1109385926, typeof(ControlHost.ControlBinding), 8, 11L);
					if (ServiceEndpoints.PrimaryToggle)
					{
						message = message + string.Concat(Helpers.LookupTable.DecodeText(typeof(Accessor), 8, 969719901), this.SegmentIndex, Downloader.DecodeString(0L, 2, 568809941));
					}
					message = message + (MainForm2.DecodeString(1857159946, 5, 14, typeof(ISessionFactory)) + ErrorLogger.s(ex));
					this.Job2.AppendText(message);
				}
				ErrorLogger.o(ex);
				System.IO.Stream errorStream = this.Connection.ye();
				try
				{
					this.Job2.Digest = this.Job2.Digest + new TextValue(ResourceCache.hn((ContentHolder)errorStream), MainForm2.DecodeString(1857159857, 5, 2, typeof(DownloadViews.Callbacks)));
					this.Job2.Digest = this.Job2.Digest + StringTable.DecodeTypedEntry(7, typeof(SliderView), 968263988);
				}
				catch (IoException ioEx)
				{
					ErrorLogger.o(ioEx);
				}
				this.IsCancelled = (Flag)true;
			}
			finally
			{
				try
				{
					if (this.Connection != null)
					{
						ResourceCleanup.SafeDispose(this.Connection, null, request.u);
					}
					if (source != null)
					{
						source.x();
					}
				}
				catch (System.Exception)
				{
				}
				// This is set even when cleanup throws, because the inner catch swallows every
				// exception.
				this.IsFinished = (Flag)true;
			}
		}

		internal TextValue PrepareRetry()
		{
			if (this.SegmentIndex > 0)
			{
				this.Job2.Normalize(this.SegmentIndex);
			}
			this.IsBusy = (Flag)true;
			this.Job2.Walk(this.SegmentIndex, this.PartLength);
			return (TextValue)ResourceLoader3.DecodeString(1109385970, typeof(StringDecoder), 0, 12L);
		}

		internal void TransferData()
		{
			lock (this)
			{
				this.StartTime = Writer.k(715, 752);
				this.IsStarted = (Flag)false;
				this.IsComplete = (Flag)false;
				this.IsFailed = (Flag)false;
				this.IsFinished = (Flag)false;
				this.ResponseStream = null;
				this.FileWriter = null;
				try
				{
					int status = MainForm2.ReadStatusCount(this.Job2.Host);
					Flag secure = (Flag)(status == 2 || status == 3);
					this.Connection = DownloadViews.CreateWriter(Downloader.SharedContext, this.Url, this.Job2.IsRecording, this.Job2.IsBusy, this.Job2.IsArmed, (Flag)(this.SegmentIndex == 0), this.Job2.Buffered, secure, this.Job2.IsRetry);
					DownloadViews.RunPipeline(this.Connection, this.Job2, this);
					if (!this.Job2.IsEnabled && (Flag)(this.Job2.Level != 1) || (Flag)(this.Job2.CurrentMode == ErrorCodes2.ContentKind.Xml) || (Flag)(this.RangeStart > 0L) || ServiceEndpoints.DetailToggleV)
					{
						DownloadViews.WriteField(this.Connection, this);
					}
					this.IsRedirected = (Flag)false;
					this.IsSkipping = (Flag)true;
					if (ServiceEndpoints.DetailToggleS)
					{
						DownloadViews.PollStatus(this.Connection, this.Job2);
					}
					else
					{
						this.Connection.CreateClient();
					}
					if (!DownloadViews.ValidateIndex(this.Connection, this.Job2, this.SegmentIndex))
					{
						this.Job2.AppendText(ObjectConverters.CastEntry<string>(StringTable.DecodeEntry('È', '\u0085', 1811720870, 0), 'ń', 'ĵ'));
					}
					// The length falls back in order: the connection position, then
					// Job2.Threshold, then GetMeasure. The last case sets IsRunning to mark the
					// length as unknown.
					long length = DownloadViews.GetPosition(this.Connection);
					if (length <= 0L && this.Job2.Threshold != 0L)
					{
						length = this.Job2.Threshold;
					}
					if (length <= 0L)
					{
						length = MainWindow.GetMeasure(999, 932);
						this.Job2.IsRunning = (Flag)true;
					}
					this.Job2.IsBuffered = false;
					if ((Flag)(this.SegmentIndex == 0) && (this.Job2.Chunked || this.Job2.IsEnabled || (Flag)(this.Job2.Level == 1)) && (Flag)(this.Job2.CurrentMode != ErrorCodes2.ContentKind.Xml || this.Job2.ContentLength == 0L || this.RangeEnd == -1L))
					{
						// This is an inclusive end. With RangeStart 0 and a length of 500,
						// RangeEnd becomes 499. Only segment 0 resizes the job total.
						this.RangeEnd = this.RangeStart + length - 1L;
						this.Job2.SetTotalLength(length);
					}
					// Only segment 0 may rename Target from the response header. The rename has to
					// happen before line 484 builds the file path from Target. IsPublished is
					// cleared for every segment, so the check runs once per job.
					if (this.Job2.IsPublished)
					{
						if (this.SegmentIndex == 0)
						{
							TextValue location = this.Connection.GetHeaderValue(Helpers.LookupTable.DecodeText(typeof(BrowserPane.NavigationHandler), 7, 969720032)) as TextValue;
							if ((Flag)((object)location != null) && !NetworkHelpers2.ResolveValue<object, TextValue>(location, StringDecryptor.DecodeString(4, 331856316, 11L, null), 599, 570))
							{
								TextValue resolved = DataFormatter.ResolveValue(location) as TextValue;
								if ((Flag)((object)resolved != null) && !NetworkHelpers2.ResolveValue<object, TextValue>(resolved, StringDecryptor.DecodeString(1, 331856313, 6L, null), 141, 224) && !NetworkHelpers2.ResolveValue<object, TextValue>(resolved, Downloader.DecodeString(3L, 7, 568811305), 216, 181))
								{
									this.Job2.Anchor2 = resolved;
									this.Job2.Label3 = resolved;
									BindingCache.ResolveEntry(this.Job2, this.Context);
									this.Target = SyncedOperation.CombineValues<TextValue, TextValue>(RequestHelper.ConcatValues<TextValue, string>(this.Job2.Source, StringTable.DecodeEntry('I', 'À', 1811721913, 2), 343, 'Ţ'), this.Job2.Anchor2, 554, 514);
									BindingCache.serializer.ax(this.Job2);
									BindingCache.SendStopMessage();
								}
							}
						}
						this.Job2.IsPublished = false;
					}
					Context2 targetPath = new Context2(this.Target);
					this.ResponseStream = this.Connection.GetContent();
					// A missing response cancels the segment. The return still runs the finally
					// block, which sets IsFinished and EndTime.
					if ((object)this.ResponseStream == null)
					{
						this.Job2.AppendText(ObjectConverters.CastEntry<string>(StringTable.DecodeEntry('´', '\u0008', 1811721146, 6), 'Ϡ', 'Α'));
						this.IsCancelled = (Flag)true;
						return;
					}
					try
					{
						this.FileWriter = new DataSink(targetPath, Downloader.DecodeString(5L, 1, 568811306));
					}
					catch (System.Exception ex)
					{
						// The exception type decides the outcome. Segment 0 throws a plain
						// Exception, which reaches the general handler and cancels the job unless
						// the mode is Font. Other segments throw LookupException, which only
						// collapses this segment.
						if (this.SegmentIndex == 0)
						{
							RequestValidator.LogException<System.Exception>(ex, 513, 614);
							throw new System.Exception(DesignSurface.EntryComparer.ToStringKey<TextValue>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(this.Job2.Host, 'Ų', 'ū'), ResourceLoader4.ResourceIds.je, 316, 'ū'), 191, 237));
						}
						RequestValidator.LogException<System.Exception>(ex, 524, 619);
						throw new LookupException(DesignSurface.EntryComparer.ToStringKey<TextValue>(Helpers.LookupTable.ConvertItem<CommandTarget>(StringDecryptor.ExtractValue<Context>(this.Job2.Host, 'ȫ', 'Ȳ'), ResourceLoader4.ResourceIds.je, 733, 'ʊ'), 82, 0));
					}
					byte[] chunk = new byte[this.BufferSize];
					this.BytesRead = 0;
					// This loop has no exit other than ReadValue returning zero or more; it keeps
					// calling Delayer.b with 100 between polls.
					while (ControlHelpers.ReadValue<ContentHolder>(this.ResponseStream, 693, 732) < 0)
					{
						Delayer.b(100L, 642, 752);
					}
					this.BytesRead = MainForm2.PageSpec.ReadCount<ContentHolder>(this.ResponseStream, chunk, 49, '5');
					bool reachedEnd = false;
					if (this.BytesRead > 0)
					{
						this.IsRedirected = (Flag)true;
						this.IsSkipping = (Flag)false;
						if (this.IsRetrying == (Flag)false)
						{
							this.IsRetrying = (Flag)true;
							this.IsAborted = (Flag)false;
							// This grows the file ahead of the seek to RangeStart. It starts from
							// the previous segment's ResumeOffset, so Entries[SegmentIndex - 1]
							// must be non-null. In MaxPayloadBytes steps it writes a single zero
							// byte wherever the position lies past the current length. For
							// example, with a start of 0, step 1000 and RangeStart 3500, it writes
							// at 1000, 2000 and 3000, then stops because 4000 >= 3500.
							if (ServiceEndpoints.IndexToggle && (Flag)!this.Job2.IsBuffered && (Flag)!this.Job2.IsBusy2)
							{
								long position = 0L;
								if (this.SegmentIndex > 0)
								{
									position = this.Job2.Entries[this.SegmentIndex - 1].ResumeOffset;
								}
								int step = ServiceEndpoints.MaxPayloadBytes;
								byte[] filler = new byte[1];
								while (!this.IsPaused)
								{
									if (position + step >= this.RangeStart || this.Resumable)
									{
										break;
									}
									position += step;
									Delayer.a<DataSink>(this.FileWriter, position, 57, 58);
									if (position > Helpers.ValueComparer.GetStreamLength<System.IO.Stream>(this.FileWriter.a, 1006, 'Ϥ'))
									{
										HexConverter.WriteBlock<DataSink>(this.FileWriter, filler, 0, 1, 754, 'ʈ');
									}
								}
							}
							if (!this.IsPaused)
							{
								if (this.Job2.IsBuffered)
								{
									Delayer.a<DataSink>(this.FileWriter, this.BytesDone, 754, 753);
								}
								else
								{
									Delayer.a<DataSink>(this.FileWriter, this.RangeStart, 711, 708);
								}
								HexConverter.WriteBlock<DataSink>(this.FileWriter, chunk, 0, this.BytesRead, 158, 'ä');
								this.BytesDone += this.BytesRead;
								this.IsRetrying = (Flag)false;
								this.IsAborted = (Flag)true;
							}
						}
					}
					else if (this.RangeEnd + 1L == MainWindow.GetMeasure(1009, 946))
					{
						this.RangeEnd = this.ResumeOffset + this.BytesDone;
						this.IsFailed = (Flag)true;
						reachedEnd = true;
					}
					if (!reachedEnd)
					{
						this.CheckOverlap();
						if (!this.IsPaused && !this.IsBusy && this.Job2.Chunked && (Flag)(this.Job2.ContentLength > this.BufferSize))
						{
							this.PrepareRetry();
						}
						else if (this.Job2.Level == 1)
						{
							this.IsBusy = (Flag)true;
							this.Job2.Badge = (Flag)true;
							this.Job2.Refresh(false);
						}
						else if (!this.Job2.Chunked)
						{
							this.IsBusy = (Flag)true;
						}
					}
					while (!this.IsPaused)
					{
						this.BytesRead = MainForm2.PageSpec.ReadCount<ContentHolder>(this.ResponseStream, chunk, 630, 'ɲ');
						if (this.BytesRead < 0)
						{
							if (this.RangeEnd + 1L == MainWindow.GetMeasure(167, 228))
							{
								this.RangeEnd = this.ResumeOffset + this.BytesDone;
								this.IsFailed = (Flag)true;
							}
							break;
						}
						// A zero-byte read is retried without writing, and a negative count ends
						// the stream.
						if (this.BytesRead == 0)
						{
							continue;
						}
						this.FileWriter.b(chunk, 0, this.BytesRead);
						this.BytesDone += this.BytesRead;
						// RangeEnd is inclusive, so the range is covered once ResumeOffset +
						// BytesDone reaches RangeEnd + 1. If a read overshoots, BytesDone is
						// capped. For example, ResumeOffset 0, RangeEnd 999 and a read that lifts
						// BytesDone to 1024 leave BytesDone at 1000.
						if (this.ResumeOffset + this.BytesDone >= this.RangeEnd + 1L)
						{
							this.BytesDone = this.RangeEnd - this.ResumeOffset + 1L;
							this.IsPaused = (Flag)true;
						}
					}
					if ((Flag)(this.ResumeOffset + this.BytesDone >= this.RangeEnd + 1L) && !this.IsStopRequested)
					{
						this.BytesDone = this.RangeEnd - this.ResumeOffset + 1L;
						this.IsFailed = (Flag)true;
					}
					else
					{
						// Only a shortfall of two or more bytes throws here. With ResumeOffset 0
						// and RangeEnd 999, BytesDone 998 throws, but 999 does not. The
						// ProtocolException handler below reports nothing for Font, Document, Css
						// and Json modes.
						if (this.ResumeOffset + this.BytesDone < this.RangeEnd)
						{
							throw new ProtocolException(ConnectionPolicy.BuildText(0, 0, 847214478));
						}
						if (this.Resumable)
						{
							this.IsFailed = (Flag)true;
						}
					}
					// This is the same order as Restart: IsComplete, then ReorderEntries, then
					// IsFinished.
					this.IsComplete = (Flag)true;
					this.Job2.ReorderEntries(this.SegmentIndex);
					this.IsFinished = (Flag)true;
					this.Resumable = false;
				}
				catch (TransferException ex)
				{
					if (ServiceEndpoints.PrimaryToggle)
					{
						ErrorLogger.o(ex);
					}
					this.HandleError(ErrorLogger.s(ex));
				}
				catch (System.Net.WebException ex)
				{
					this.HandleError(ErrorLogger.s(ex));
				}
				catch (LookupException)
				{
					// CheckOverlap and a failed file open on segments past 0 land here. The
					// segment is collapsed to an empty span and IsFailed is set. In this class
					// IsFailed marks a range as settled; it is also set on normal completion.
					this.RangeEnd = this.ResumeOffset;
					this.BytesDone = 0L;
					this.IsFailed = (Flag)true;
				}
				catch (ProtocolException ex)
				{
					if (ServiceEndpoints.PrimaryToggle)
					{
						ErrorLogger.o(ex);
					}
					if (this.Job2.Mode != ErrorCodes2.ContentKind.Font && this.Job2.Mode != ErrorCodes2.ContentKind.Document && this.Job2.Mode != ErrorCodes2.ContentKind.Css && this.Job2.Mode != ErrorCodes2.ContentKind.Json)
					{
						this.HandleError(ErrorLogger.s(ex));
					}
				}
				catch (System.Exception ex)
				{
					if (this.Job2.Mode != ErrorCodes2.ContentKind.Font)
					{
						if (this.Job2.Mode != ErrorCodes2.ContentKind.Css)
						{
							ErrorLogger.o(ex);
							TextValue message = (TextValue)Downloader.DecodeString(3L, 3, 568811254);
							if (ServiceEndpoints.PrimaryToggle)
							{
								message = message + string.Concat(Helpers.LookupTable.DecodeText(typeof(FlowHelpers), 8, 969719901), this.SegmentIndex, Downloader.DecodeString(14L, 1, 568809942));
							}
							message = message + (MainForm2.DecodeString(1857159943, 8, 30, typeof(FormBuilder.PrintHandler)) + ErrorLogger.s(ex));
							this.Job2.AppendText(message);
						}
						this.IsCancelled = (Flag)true;
					}
				}
				finally
				{
					try
					{
						if ((object)this.FileWriter != null)
						{
							this.FileWriter.x();
						}
						if (this.Connection != null)
						{
							ResourceCleanup.SafeDispose(this.Connection, this.ResponseStream, null);
						}
					}
					catch (IoException)
					{
					}
					// This repeats the coverage check so BytesDone is capped even when an
					// exception cut the loop short. Close and dispose errors of type IoException
					// are ignored so IsFinished and EndTime are always set.
					if ((Flag)(this.ResumeOffset + this.BytesDone >= this.RangeEnd + 1L) && !this.IsStopRequested)
					{
						this.BytesDone = this.RangeEnd - this.ResumeOffset + 1L;
						this.IsFailed = (Flag)true;
					}
					this.IsFinished = (Flag)true;
					this.EndTime = Clock.e();
				}
			}
		}

		private void CheckOverlap()
		{
			for (int index = 0; index < this.Job2.Entries.Length; index++)
			{
				if (index == this.SegmentIndex)
				{
					continue;
				}
				DownloadTask other = this.Job2.Entries[index];
				if (other == null)
				{
					continue;
				}
				if (other.ResumeOffset + other.BytesDone <= this.ResumeOffset)
				{
					continue;
				}
				// This compares against Entries[SegmentIndex], so this segment must already be
				// stored in the job's entry array. If another segment starts at or before this one
				// and has already written past this ResumeOffset, this one gives up. For example,
				// another at 0 with 600 bytes done and this at 500 means 600 > 500 and 0 <= 500,
				// so this segment collapses and throws.
				if (other.ResumeOffset <= this.Job2.Entries[this.SegmentIndex].ResumeOffset)
				{
					this.RangeEnd = this.ResumeOffset;
					this.BytesDone = 0L;
					this.IsFailed = (Flag)true;
					throw new LookupException(Downloader.Combine<object, object, object>(ResourceLoader3.DecodeString(1109385959, typeof(DownloadForm.ViewState), 2, 9L), index, ConnectionPolicy.BuildText(1, 4, 847214207), 728, '˽'));
				}
			}
		}

		internal TextValue HandleError(TextValue message)
		{
			TextValue result;
			// TransferData already holds this lock when it calls HandleError. Monitor locks are
			// reentrant, so the nested lock does not block.
			lock (this)
			{
				// Segment 0 or a non-chunked job cancels the whole job, unless the mode is Xml.
				// For other segments of a chunked job, only this segment is dropped. A non-chunked
				// Xml job takes neither branch and only gets the returned text.
				if (((Flag)(this.SegmentIndex == 0) || !this.Job2.Chunked) && (Flag)(this.Job2.CurrentMode != ErrorCodes2.ContentKind.Xml))
				{
					this.Job2.AppendText(message);
					this.IsCancelled = (Flag)true;
				}
				else if (this.Job2.Chunked)
				{
					this.Job2.AppendText(message);
					this.Job2.Badge = (Flag)true;
					this.Job2.Refresh(false);
					this.IsStopRequested = (Flag)true;
					if (this.SegmentIndex != 0 && this.BytesDone == 0L)
					{
						this.RangeEnd = this.RangeStart;
					}
					this.IsSkipping = (Flag)false;
					this.IsComplete = (Flag)true;
					this.IsFailed = (Flag)false;
					if (this.Job2.Level > 1)
					{
						this.Job2.Level--;
					}
					this.Job2.InsertEntry(this.SegmentIndex, null);
				}
				result = (TextValue)ConfigStore.ResolveString(2, 1470443832, null);
			}
			return result;
		}

		internal int GetBytesRead()
		{
			return this.BytesRead;
		}

		internal Flag GetCompleted()
		{
			return this.IsCancelled;
		}

		internal Flag GetBusyFlag()
		{
			return this.IsBusy;
		}

		internal TextValue GetJobTarget()
		{
			return this.Job2.ResolveOwner();
		}

		internal TextValue GetJobLabel()
		{
			return this.Job2.Prefix;
		}

		internal TextValue FormatStartOffset()
		{
			return (TextValue)ResponseHolder.ToText<object>(this.RangeStart, 749, 'ʋ');
		}

		internal TextValue Restart()
		{
			this.IsFailed = (Flag)true;
			this.IsComplete = (Flag)true;
			this.Job2.ReorderEntries(this.SegmentIndex);
			this.IsFinished = (Flag)true;
			return (TextValue)StringDecoder.DecodeString(null, 7, 1746456921);
		}

		internal TextValue GetUnavailableMessage()
		{
			this.IsComplete = (Flag)true;
			this.IsFinished = (Flag)true;
			return (TextValue)Downloader.DecodeString(6L, 2, 568811414);
		}

		internal TextValue GetSkipMessage()
		{
			this.IsComplete = (Flag)true;
			return (TextValue)ConfigStore.ResolveString(1, 1470443976, null);
		}

		internal TextValue GetErrorLabel()
		{
			this.IsFinished = (Flag)true;
			return (TextValue)StringTable.DecodeTypedEntry(5, typeof(RemoteRequest), 968265500);
		}

		internal TextValue GetHeaderMessage()
		{
			this.IsStarted = (Flag)false;
			this.IsComplete = (Flag)false;
			this.IsFailed = (Flag)false;
			this.IsFinished = (Flag)false;
			return (TextValue)StringDecoder.DecodeString(null, 2, 1746457013);
		}

		internal TextValue SetProgress(int count, long done)
		{
			this.BytesRead = count;
			this.BytesDone = done;
			return (TextValue)Downloader.Combine<object, object, object>(count, Helpers.LookupTable.DecodeText(typeof(NetworkHelpers), 3, 969720154), done, 991, 'Ϻ');
		}

		internal TextValue AdvanceEndOffset(long amount)
		{
			if (amount <= 0L)
			{
				amount = MainWindow.GetMeasure(850, 785);
			}
			if ((Flag)(this.SegmentIndex == 0) && (this.Job2.Chunked || this.Job2.IsEnabled || (Flag)(this.Job2.Level == 1)) && (Flag)(this.Job2.CurrentMode != ErrorCodes2.ContentKind.Xml))
			{
				// Unlike the download path, this adds no -1 and sets the job total to RangeEnd.
				// With RangeStart 100 and amount 50, both become 150. A non-positive amount is
				// replaced by GetMeasure.
				this.RangeEnd = this.RangeStart + amount;
				this.Job2.SetTotalLength(this.RangeEnd);
			}
			return (TextValue)string.Concat((object)this.RangeEnd);
		}

		internal TextValue FormatBufferSize()
		{
			return (TextValue)ResponseHolder.ToText<object>(this.BufferSize, 83, '5');
		}

		internal void SetEndOffset(long value)
		{
			this.RangeEnd = value;
		}

		internal void SetBytesDone(long value)
		{
			this.BytesDone = value;
		}

		internal void Shutdown()
		{
			this.StartTime = Writer.k(431, 404);
			this.IsStarted = (Flag)false;
			this.IsComplete = (Flag)false;
			this.IsFailed = (Flag)false;
			this.IsFinished = (Flag)false;
			this.IsRedirected = (Flag)false;
			this.IsSkipping = (Flag)false;
			try
			{
				// Both branches set IsSkipping. A failure cancels the segment, yet StartWorker
				// still runs afterwards.
				if ((Flag)((object)this.Job2.Context != null) && (Flag)(this.Job2.IsLoaded == (Flag)true))
				{
					StringDecryptor.ApplyFlag(this.Job2, true);
					this.IsSkipping = (Flag)true;
				}
				else
				{
					StringDecryptor.ConfigureNode(this.Context, this.Job2);
					this.IsSkipping = (Flag)true;
				}
			}
			catch (System.Exception ex)
			{
				RequestValidator.LogException<System.Exception>(ex, 437, 466);
				TextValue message = ObjectConverters.CastEntry<string>(StringTable.DecodeEntry('´', 'Ô', 1811721061, 4), 'ÿ', '\u008E');
				if (ServiceEndpoints.PrimaryToggle)
				{
					message = message + string.Concat(Helpers.LookupTable.DecodeText(typeof(NodeWrapper.ChildBuffer), 7, 969719890), this.SegmentIndex, Downloader.DecodeString(2L, 0, 568809943));
				}
				message = message + (MainForm2.DecodeString(1857159947, 4, 16, typeof(Downloader.Cursor3)) + ErrorLogger.s(ex));
				this.Job2.AppendText(message);
				this.IsCancelled = (Flag)true;
			}
			this.Job2.StartWorker();
		}

		internal TextValue GetStatusText()
		{
			DownloadViews.AdapterCategory result = this.GetResult();
			return ObjectConverters.CastEntry<string>(result.ToString(), 'ý', '\u008C');
		}

		internal int GetResultCode()
		{
			// Without a connection or a RouteBinding route, the result is -1. GetResult returns
			// Failed and GetResponseMessage returns null in the same cases.
			if (this.Connection == null)
			{
				return -1;
			}
			object route = this.Connection.GetHandlerInfo();
			if (!(route is ResourceBase.RouteBinding))
			{
				return -1;
			}
			return DownloadViews.ComputeCode(((ResourceBase.RouteBinding)route).Destination);
		}

		internal DownloadViews.AdapterCategory GetResult()
		{
			if (this.Connection == null)
			{
				return DownloadViews.AdapterCategory.Failed;
			}
			object route = this.Connection.GetHandlerInfo();
			if (!(route is ResourceBase.RouteBinding))
			{
				return DownloadViews.AdapterCategory.Failed;
			}
			return DownloadViews.ClassifyInterface(((ResourceBase.RouteBinding)route).Destination);
		}

		internal TextValue GetResponseMessage()
		{
			if (this.Connection == null)
			{
				return null;
			}
			object route = this.Connection.GetHandlerInfo();
			if (!(route is ResourceBase.RouteBinding))
			{
				return null;
			}
			return ((ResourceBase.RouteBinding)route).Source.CurrentNode;
		}

		[System.Security.SecuritySafeCritical]
		static DownloadTask()
		{
			ResourceLoader4.InitializeResolver();
			InstanceCount = 0;
			DefaultAgent = ObjectConverters.CastEntry<string>(StringDecryptor.DecodeString(2, 331856314, 14L, null), 'ƚ', 'ǫ');
		}
	}
}

using System;
using System.IO;
using System.Drawing;

namespace App.Data
{
	public class FileItem
	{
		public string Path;

		public static DictionaryStore<string, Bitmap> ThumbnailCache = new DictionaryStore<string, Bitmap>();

		public string CachedName;

		internal bool IsDirty = false;

		public bool IsVisible;
		public bool IsSelected;
		public bool IsLocked;
		public bool IsPinned;
		public bool IsFavorite;
		public bool IsMarked;
		public bool IsExpanded;

		public static string GetTrimmedName(string b)
		{
			return (string)(StringValue)ExtractSuffix(b);
		}
    
		public static string TakeLeadingPart(string b)
		{
			int h = MathUtil.Max(Renderer.FindLastIndex<string, string>(b, LookupCache.DecodeString(9, 1190879276, 8, '|'), 14, 22), Renderer.FindLastIndex<string, string>(b, PlatformHelper.Decode(731644994, 6, 13), 145, 137));
			if (h < 0)
			{
				h = AddKeyException.GetStringLength<string>(b, 'ͪ', 873);
			}
			return b.Substring(0, h == 0 ? 1 : h);
		}
    
		public static string ExtractSuffix(string b)
		{
			int h = MathUtil.Max(Renderer.FindLastIndex<string, string>(b, LookupCache.DecodeString(22, 1190879268, 0, '¾'), 16, 8), Renderer.FindLastIndex<string, string>(b, PlatformHelper.Decode(731644998, 2, 14), 650, 658)) + 1;
			if (h < 0)
			{
				h = 0;
			}
			return (string)(StringValue)b.Substring(h, AddKeyException.GetStringLength<string>(b, 'ϸ', 1019) - h);
		}

		public string ResolveName()
		{
			CachedName    = GetName(this);
			return CachedName;
		}

		public FileItem(string b)
		{
			Path    = (string)new StringValue(b).SubstituteAll(LookupCache.DecodeString(12, 1190879267, 7, 'ç'), PlatformHelper.Decode(731644992, 4, 7));
			return;
		}

		public FileItem(StringValue b)
		{
			if (b == ((StringValue)null))
			{
				return;
			}
			Path    = (string)b.SubstituteAll(LookupCache.DecodeString(17, 1190879264, 4, '@'), PlatformHelper.Decode(731644997, 1, 7));
			return;
		}

		public string NormalizePath()
		{
			if (this.Path != null)
			{
				return FileHelper.ReplaceText<string, string, string>(this.Path, LookupCache.DecodeString(9, 1190879270, 2, '*'), PlatformHelper.Decode(731645004, 8, 8), 62, '!');
			}
			else
			{
				return this.Path;
			}
		}

		public static object CreateThumbnail(FileItem b, int h)
		{
			//generate a thumbnail
			object n;
			n = null;
			if (IsSupported(b.GetLocation()))
			{
				object o = null;
				try
				{
					float l;
					int p;
					int q;
					o = StreamWrapper2.LoadImage<string>(b.GetDisplayPath(), 'é', 'å');
					l = (float)ImageException.GetImageWidth<Image>(o as Image, 'ɯ', 610) / (float)NamedLookup.GetImageHeight<Image>((Image)o, 140, 232);
					if (l > 1f)
					{
						//wide pic
						p    = h;
						q    = (int)(h / l);
					}
					else
					{
						//tall pic
						p    = (int)(h * l);
						q    = h;
					}
					n    = (Bitmap)(object)TypeChecker.GetThumbnail<Image, Image.GetThumbnailImageAbort>((Image)o, p, q, new Image.GetThumbnailImageAbort(() => false), IntPtr.Zero, 'W', 47);
				}
				catch (Exception)
				{
				}
			}
			else
			{
				EvaluateCondition(b.GetLocation());
			}
			
			return n as Bitmap;
		}

		public static bool PathExists(string b)
		{
			FileItem n = new FileItem(b);
			
			return n.CheckExists();
		}

		public DateTime GetCreationTime()
		{
			FileInfo bm;
			bm = new FileInfo(this.Path);
			return FileTimes.GetCreationTime<FileSystemInfo>(bm, 523, 609);
		}

		public long GetFileSize()
		{
			//returns the filesize in bytes
			FileInfo by;
			by = new FileInfo(this.Path);
			return by.Length;
		}

		public void CopyTo(FileItem b)
		{
			TextHelpers.MoveFile<string, string>(this.Path, b.Path, '6', 'H');
		}

		public void CloseHandle()
		{
			ManagedFileStream.CreateFile<string>(Path, 877, 789).Close();
		}
    
		public Flag OpenFile()
		{
			FileHelper.CreateDirectory<string>(this.Path, 131, 189);
			Flag result = ((Flag)true);
			return result;
		}

		public bool TryCreate()
		{
			bool result;
			try
			{
				TextMatcher.DeleteFile<string>(this.Path, '\u009A', 'Ç');
				result = true;
			}
			catch (TextHelpers)
			{
				result = false;
			}

			return result;
		}

		public void SetReadOnly(bool b)
		{
			StringDecoder.SetReadOnly<FileInfo>(new FileInfo(Path), !b, 974, 968);
		}
    
		public bool HasDirectoryAttribute()
		{
			//returns false if the FileItem is a file, true if directory
			return 0 != (UnixTime.GetFileAttributes<string>(this.Path, 206, '²') & FileAttributes.Directory);
		}
    
		public bool CheckExists()
		{
			return ManagedFileStream.FileExists<string>(this.Path, 289, 301);
		}

		public static string GetName(FileItem b)
		{
			return (string)(StringValue)ExtractSuffix(b.Path);
		}

		public string GetDisplayPath()
		{
			return NormalizePath();
		}

		public FileItem[] GetEntries(StringValue b)
		{
			Array lw;
			StringValue h;
			lw    = null;
			h    = (StringValue)this.Path;
			try
			{
				if (b != ((StringValue)null))
				{
					lw    = SetKeyException.GetFiles<string, string>((string)h, (string)b, '\u009D', 171);
				}
				else
				{
					lw    = FileSource.GetFiles<string>((string)h, 'ο', 'Ϭ');
				}
			}
			catch (Exception)
			{
			}
			if (!(lw is string[]))
			{
				return new FileItem[0];
			}
			else
			{
				string[] names = (string[])lw;
				FileItem[] entries = new FileItem[names.Length];
				for (int i = 0; i < entries.Length; i++)
				{
					FileItem item = new FileItem(names[i]);
					StringValue joined = (StringValue)PathException.JoinStrings<string, string, string>(this.Path, LookupCache.DecodeString(24, 1190879264, 4, '\u000C'), GetTrimmedName(item.Path), 657, 664);
					entries[i] = new FileItem(joined);
				}
				return entries;
			}
		}

		public bool IsDirectoryPath()
		{
			//returns true if "path" exists in its current form
			object result = null;
			try
			{
				result    = FileHelper.CreateDirectory<string>(this.Path, 891, 837);
			}
			catch (Exception)
			{
			}

			return result is DirectoryInfo;
		}

		public FileItem(StringValue b, StringValue h)
		{
			this.Path    = (string)(b + LookupCache.DecodeString(5, 1190879264, 4, '$') + h);
			return;
		}

		public int CountChildren()
		{
			int i;
			return i    = 0;
		}

		public StringValue GetLocation()
		{
			return (StringValue)this.Path;
		}

		public FileItem[] GetChildren()
		{
			string[] m;
			m    = FileSource.GetFiles<string>(this.Path, 'Ŷ', 'ĥ') as string[];
			FileItem[] children = new FileItem[m.Length];
			for (int i = 0; i < children.Length; i++)
			{
				children[i] = new FileItem(m[i]);
			}
			return children;
		}

		public bool CanSelect()
		{
			return IsSelected;
		}

		public static void ClearCache()
		{
			FileItem.ThumbnailCache.ClearAll();
		}

		public FileItem GetParent()
		{
			//returns a FileItem object that's the parent folder of the current path
			FileItem i;
			i    = new FileItem((StringValue)FileItem.TakeLeadingPart(Path));
			return i;
		}

		public static Flag EvaluateCondition(StringValue b)
		{
			if (b == ((StringValue)null))
			{
				return (Flag)false;
			}
			if (b.UpperCase().TrimText().AsToken(StringDecoder2.DecodeString(null, 1755895978, 4))
				|| b.UpperCase().TrimText().AsToken(LookupCache.DecodeString(1, 1190879292, 6, '('))
				|| b.UpperCase().TrimText().AsToken(StringPool.LookupString(14, 2, 1438388276))
				|| b.UpperCase().TrimText().AsToken(AddKeyException.DecodeString(null, 4, 234482028, 1)))
			{
				return (Flag)true;
			}
			return (Flag)false;
		}

		public static Flag IsAvailable(StringValue b)
		{
			if (b == ((StringValue)null))
			{ return((Flag)false); }
			if ((bool)b.UpperCase().TrimText().AsToken(ThreadEntry.ResolveLookupString('Q', 0, 647841403, null)))
			{
				return((Flag)true);
			}
			return((Flag)false);
		}

		public static Flag IsSupported(StringValue b)
		{
			if (b == ((StringValue)null))
			{
				return((Flag)false);
			}
			if (b.UpperCase().TrimText().AsToken(PlatformHelper.Decode(731645003, 6, 13))
				|| b.UpperCase().TrimText().AsToken(ThreadEntry.ResolveLookupString('\u0019', 5, 647841393, null))
				|| b.UpperCase().TrimText().AsToken(StringDecoder2.DecodeString(null, 1755896016, 7))
				|| b.UpperCase().TrimText().AsToken(LookupCache.DecodeString(19, 1190879268, 7, 'ë')))
			{
				return((Flag)true);
			}
			return((Flag)false);
		}
	}
}

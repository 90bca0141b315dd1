/*
 * Eight named kinds of file access, Read through Update, numbered 0 to 7.
 */
namespace App.Data
{
	public enum FileAccessKind : int
	{
		Read = 0,
		Write = 1,
		Append = 2,
		Create = 3,
		Open = 4,
		Delete = 5,
		Modify = 6,
		Update = 7,
	}
	
}

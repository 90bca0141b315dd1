// Names that stand for one type elsewhere in the program (see GUIDE.md): each points at the fullest.
global using TextValue = App.Data.StringValue;
global using KeyValue = App.Data.StringValue;
global using RowCursor = DataAccess.DataReaderWrapper;
global using QueryOptions = App.Data.FileSource;

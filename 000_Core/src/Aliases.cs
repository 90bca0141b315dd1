// Names that stand for one type elsewhere in the program (see GUIDE.md): each points at the fullest.
global using TextValue = App.Data.StringValue;
global using KeyValue = App.Data.StringValue;
global using RowCursor = DataAccess.DataReaderWrapper;
global using QueryOptions = App.Data.FileSource;
global using Caption = App.Data.StringValue;
global using ItemBase = App.Data.StringValue;
global using BoolResult = App.Data.Flag;
global using CommandInfo = y.Command;
global using ErrorLog = y.ErrorLogger;
global using ISessionInfo = y.CommandTarget;
global using MainForm2 = g.HostContext;

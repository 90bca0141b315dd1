// Names that stand for one type elsewhere in the program: each points at the fullest.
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
// Utilities imports neither App.Data nor App.Controls: their types (Flag, ConfigStore, Logger,
// DictionaryStore, TrackedList, ActionButton, MainForm, ...) are seen everywhere.
global using App.Data;
global using App.Controls;
global using Worker = App.Data.WorkerThread;
global using ActionWrapper = App.Data.ThreadEntry;
global using yi = App.Data.RegexMatcher;
global using lw = Utilities.Accessor;
global using Record = y.ListItem;
global using LookupTables = y.LookupTables;
global using oh = y.TypeBinding;
global using TransferHandler = Utilities.ILEmitter;

/*
 * Holds process-wide startup flags, codes and a status string as static fields. The static
 * constructor seeds the codes from StateCodes, and Initialize runs Validate, which calls
 * SettingsStore.ExitApplication.
 */
namespace App.Controls {

  public class StartupState {

    // Fields
    public static bool IsReady;
    public static bool IsEnabled;
    public static readonly int InitialMarker;

    public static bool HasBeenSet = false;
    public static bool IsPaused;
    public static bool IsOpen;
    public static bool IsLoaded = false;
    public static int FirstCode;
    public static int SecondCode;
    public static int ThirdCode;
    public static int CurrentPhase = 0;
    public static string StatusText;

    public static void ReportStartup() {
      ControlHelpers3.EventSource.RunMessageLoop('\u02A3', 715);
    }

    public static void ResetState() {
    }

    public static void Initialize() {
      StartupState.Validate();
    }

    public static void Validate() {
      SettingsStore.ExitApplication(0, 519, '\u0200');
    }

    // Contructors
    static StartupState() {
      StartupState.IsReady = false;
      StartupState.InitialMarker = -1;
      StartupState.FirstCode = StateCodes.First;
      StartupState.SecondCode = StateCodes.Second;
      StartupState.ThirdCode = StateCodes.First;
      // Field initializers run before this body, so CurrentPhase starts at 0 and is then
      // overwritten. With First = 0 and Second = 1, FirstCode = 0, SecondCode = 1, ThirdCode = 0
      // and CurrentPhase = 1.
      StartupState.CurrentPhase = StateCodes.Second;
    }
  }
}

/*
 * Defines eight static, read-only integer codes numbered 0 to 7 in declaration order.
 */
namespace App.Controls {

  public class StateCodes {

    // Contructors
    static StateCodes() {
      // Offsets from a base of 0 give First = 0 up to Eighth = 7. Because the fields are readonly,
      // they can only be assigned here.
      int arg = 0;
      StateCodes.First = arg + 0;
      StateCodes.Second = arg + 1;
      StateCodes.Third = arg + 2;
      StateCodes.Fourth = arg + 3;
      StateCodes.Fifth = arg + 4;
      StateCodes.Sixth = arg + 5;
      StateCodes.Seventh = arg + 6;
      StateCodes.Eighth = arg + 7;
    }

    public StateCodes() {
    }

    // Fields
    public static readonly int First;
    public static readonly int Second;
    public static readonly int Third;
    public static readonly int Fourth;
    public static readonly int Fifth;
    public static readonly int Sixth;
    public static readonly int Seventh;
    public static readonly int Eighth;
  }
}

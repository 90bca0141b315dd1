/*
 * Exposes a lazily created shared ViewCoordinator that stores one BoolResult, and most of its
 * other members do nothing or return null.
 */
using y;
namespace App.Controls {
  using System;
  using System.Security;
  using System.Windows.Forms;
  public class ViewCoordinator {
    private static ViewCoordinator instance;
    private BoolResult result;
    public Caption Map(Caption a) {
      return null;
    }
    public static  ViewCoordinator GetInstance() {
      if(ViewCoordinator.instance == null) {
        ViewCoordinator.instance = new ViewCoordinator();
      }
      return ViewCoordinator.instance;
    }
    public ViewCoordinator() {
    }
    public void Attach(BoolResult a) {
      // Writes to the shared instance rather than to this object, so GetInstance must have run
      // first; otherwise instance is null and this throws NullReferenceException.
      ViewCoordinator.instance.result = a;
    }
    public void Notify(BrowserHost a, BoolResult b) {
    }
    public void Handle(object a) {
    }
    public void Process(Caption a) {
    }
    [SecuritySafeCritical()]
    internal static  void InitializeVisualStyles(char key, int salt) {
      // Visual styles only take effect on controls created after this call.
      Application.EnableVisualStyles();
    }
    [SecuritySafeCritical()]
    internal static  bool ContainsControl<T0, T1>(T1 parent, T0 child, short key, int salt) where T0 : Control where T1 : Control {
      return parent.Contains(child);
    }
  }
}

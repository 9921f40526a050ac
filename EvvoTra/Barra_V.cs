/// <summary>
/// Progress bar that ORs style bit 0x04 into the native control's creation parameters before the
/// control is made.
/// </summary>
public class Barra_V : System.Windows.Forms.ProgressBar
{
  protected override System.Windows.Forms.CreateParams CreateParams
  {
    get
    {
      System.Windows.Forms.CreateParams cp = base.CreateParams;
      cp.Style |= 0x04;
      return cp;
    }
  }
}

/*
 * Static helpers that show message boxes. They cover fixed Russian captions with warning,
 * information or error icons, a custom box with an optional link, and a formatter that packs an
 * exception's details into one error box.
 */
namespace oblaria
{
  using System;
  using System.Windows.Forms;

  public class UserMessages
  {
    public static void Message_old(string mes, string cap)
    {
      String text = mes;
      String caption = cap;
      MessageBoxButtons buttons = MessageBoxButtons.OK;
      MessageBoxIcon icon = MessageBoxIcon.Asterisk;
      MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1;
      // DefaultDesktopOnly shows the box on the active desktop with no owner window.
      MessageBoxOptions options = MessageBoxOptions.DefaultDesktopOnly;
      MessageBox.Show(text, caption, buttons, icon, defaultButton, options);
    }

    public static void CustomMessageShow(string title, string description, string link)
    {
      CustomMessageBox.Show(title, description, link);
    }

    public static void CustomMessageShow(string title, string description)
    {
      // The two-argument form passes an empty link.
      CustomMessageBox.Show(title, description, "");
    }

    public static void mesExclaim(string mes)
    {
      MessageBox.Show(null, mes, "Внимание!",
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    public static void mesInfo(string mes)
    {
      MessageBox.Show(null, mes, "Сообщение",
          MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    public static void mesError(string mes)
    {
      MessageBox.Show(null, mes, "Ошибка!",
          MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    public static void processException(Exception ex)
    {
      // Joins the message, source, stack trace and target method, separated by newlines and
      // dashes, into the text of one error box.
      UserMessages.mesError(ex.Message + "\n\nSource: " + ex.Source +
                "\n-------\nStackTrace: " + ex.StackTrace +
                "\n-------\nTargetSite: " + ex.TargetSite);
    }
  }
}

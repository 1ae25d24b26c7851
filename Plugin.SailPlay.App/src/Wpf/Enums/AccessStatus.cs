/*
 * Access result: None is the default value, then Success or Fail.
 */
namespace Plugin.SailPlay.App.Wpf.Enums
{
    public enum AccessStatus
    {
        None,
        Success,
        Fail
    }
}

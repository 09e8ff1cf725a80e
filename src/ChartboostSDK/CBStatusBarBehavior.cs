/*
 * Three choices for the status bar: ignore it, respect it for buttons, or respect it.
 */
namespace ChartboostSDK
{
	public enum CBStatusBarBehavior {
		Ignore,
		RespectButtons,
		Respect
	}
}

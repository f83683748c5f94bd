/*
 * Info icon kinds from CompCapture 0 to StopCapture 3; the default is CompCapture.
 */
namespace Realize.Battle.Controller
{
	public enum InfoIconType
	{
		CompCapture,
		Kill,
		ToNeutral,
		StopCapture
	}
}

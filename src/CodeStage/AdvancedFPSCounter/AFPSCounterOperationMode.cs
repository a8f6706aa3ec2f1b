/*
 * Byte-backed operating modes for the frame counter: disabled, background or normal.
 */
namespace CodeStage.AdvancedFPSCounter
{
	public enum AFPSCounterOperationMode : byte
	{
		Disabled = 0,
		Background = 1,
		Normal = 2
	}
}

/*
 * Declares two shared enums: screen transition states and storage-selector responses.
 */
namespace AngryRobotRampage
{
    public enum ScreenState
    {
        TransitionOn,
        Active,
        TransitionOff,
        Hidden,
    }

    public enum StorageDeviceSelectorEventResponse
    {
        None,
        Prompt,
        Force,
    }
}

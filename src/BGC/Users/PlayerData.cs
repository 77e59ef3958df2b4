namespace BGC.Users
{
    /// <summary>
    /// The data kept for the players of this device. GlobalData holds what applies to all of
    /// them: whether the device is locked in study mode, where a participant may not quit a task.
    /// </summary>
    public class PlayerData
    {
        public static PlayerData GlobalData { get; } = new PlayerData();

        public bool IsLocked { get; set; }
    }
}

using Downloadable;

namespace TaskCore
{
    /// <summary>
    /// A gamified stage whose player characters are downloaded, each looked up by name.
    /// </summary>
    public interface IPlayerPrefabBundle
    {
        DownloadableAssetBundle GetPlayerPrefabBundle(string playerName);
    }
}

namespace BraveTo.SunBurn.Framework
{
    /// <summary>
    /// Identifies the version information using semantic versioning.
    /// See http://semver.org/ for more detail.
    /// </summary>
    public class VersionInfo
    {
        /// <summary>
        /// Four dot-separated numbers, as a plain constant with no parsing.
        /// </summary>
        public const string CurrentVersion = "2.1.11.1";
    }
}

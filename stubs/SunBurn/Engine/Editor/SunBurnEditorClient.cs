// Stand-in for SunBurn's SunBurnEditorClient (BraveTo.SunBurn.Engine.Editor). SunBurn's in-game
// editor is not part of this build, so it is never open.
namespace BraveTo.SunBurn.Engine.Editor
{
    public class SunBurnEditorClient
    {
        private static readonly SunBurnEditorClient instance = new SunBurnEditorClient();

        private SunBurnEditorClient()
        {
        }

        public static SunBurnEditorClient Instance
        {
            get { return instance; }
        }

        public bool EditorOpen
        {
            get { return false; }
        }
    }
}

/*
 * Defines string constants naming item actions: move up, move down, keep, open, delete and backup.
 */
namespace SnapshotSaver
{
    class Constants
    {
        public const string strMoveUp = "moveup";
        public const string strMoveDown = "movedown";
        public const string strKeep = "keep";
        public const string strOpen = "open";
        public const string strDelete = "delete";
        public const string strBackup = "backup";
    }
}

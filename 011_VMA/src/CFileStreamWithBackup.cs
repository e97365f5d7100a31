namespace VMA
{
    /// <summary>
    /// The trace file stream: UMA's BackupableFileStream (compiled into this program), which starts
    /// a new file and keeps the old one as a backup once the size limit is reached.
    /// </summary>
    public class CFileStreamWithBackup : UMA.BackupableFileStream
    {
        public CFileStreamWithBackup(string path, int length, int count, long position)
            : base(path, length, count, position)
        {
        }

        public CFileStreamWithBackup(string path, int length, int count)
            : base(path, length, count)
        {
        }
    }
}

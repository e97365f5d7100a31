/*
 * Subclasses read their file into m_cFileData, which GetData returns; WriteFile saves data and
 * returns a status code.
 */
namespace UMA
{
    internal abstract class CFileProcessor
    {
        protected CFileData m_cFileData;

        protected CFileProcessor()
        {
            
        }

        public abstract int WriteFile(CFileData fileData);
        protected abstract void ReadFile(ref CFileData fileData);

        public CFileData GetData()
        {
            return this.m_cFileData;
        }
    }
}

/*
 * Writes to a size-capped file and rotates its contents into numbered backup files next to it.
 * Each Write checks whether the data fits under the byte limit. If it does not, the remainder is
 * optionally written first, then BackupAndResetStream copies the file to a slot chosen by
 * GetBackupFileName, empties the file, and Write calls itself with what is left. Backup slots are
 * Bup1_ to BupN_ prefixes on the file name and are reused in turn, judged by their last write
 * times.
 */
using System;
using System.IO;

namespace UMA
{
    /// <summary>
    /// 規定サイズを超えるとバックアップファイルを作成して書き込みを続けるファイルストリーム
    /// </summary>
    public class BackupableFileStream : FileStream
    {
        /// <summary>
        /// 1KBのバイト数
        /// </summary>
        private const int KILOBYTE = 1024;

        /// <summary>
        /// ファイルの最大サイズ(バイト)
        /// </summary>
        private int m_iMaxFileLength;

        /// <summary>
        /// バックアップファイルの最大数
        /// </summary>
        private int m_iMaxFileCount;

        /// <summary>
        /// データを分割して書き込めるかどうか
        /// </summary>
        private bool m_bCanSplitData;

        /// <summary>
        /// コンストラクタ（既存ファイルを開き、指定位置から書き込む）
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="length">最大サイズ(KB)</param>
        /// <param name="count">バックアップファイル数</param>
        /// <param name="position">書き込み開始位置</param>
        public BackupableFileStream(string path, int length, int count, long position)
            : base(path, FileMode.Open)
        {
            // The limit is given in kilobytes and kept in bytes, so a length of 1024 gives a limit
            // of 1048576 bytes.
            m_iMaxFileLength = length * KILOBYTE;
            m_iMaxFileCount = count;
            // FileMode.Open requires the file to exist; setting Position lets writing resume at a
            // saved offset rather than overwrite from the start.
            this.Position = position;
        }

        /// <summary>
        /// コンストラクタ（ファイルを新規作成する）
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <param name="length">最大サイズ(KB)</param>
        /// <param name="count">バックアップファイル数</param>
        public BackupableFileStream(string path, int length, int count)
            : base(path, FileMode.Create)
        {
            m_iMaxFileLength = length * KILOBYTE;
            m_iMaxFileCount = count;
        }

        /// <summary>
        /// データを分割して書き込めるかどうか
        /// </summary>
        public bool CanSplitData
        {
            get { return m_bCanSplitData; }
            set { m_bCanSplitData = value; }
        }

        /// <summary>
        /// 読み込みは不可
        /// </summary>
        public override bool CanRead
        {
            // Tells callers that check CanRead the stream is write-only, whatever access the base
            // FileStream was opened with.
            get { return false; }
        }

        /// <summary>
        /// 書き込み（最大サイズを超える場合はバックアップしてから書き込む）
        /// </summary>
        /// <param name="buffer">書き込むデータ</param>
        /// <param name="offset">開始位置</param>
        /// <param name="count">バイト数</param>
        public override void Write(byte[] buffer, int offset, int count)
        {
            // A null buffer is ignored without writing or throwing.
            if (buffer == null)
            {
                return;
            }

            // The fit test uses count capped at the buffer's length, but the fast path below still
            // passes the original count to the base stream.
            int iLength = Math.Min(count, buffer.GetLength(0));
            if (this.Position + iLength <= m_iMaxFileLength)
            {
                base.Write(buffer, offset, count);
                return;
            }

            // Data is cut at the limit when splitting is allowed or when it could never fit in one
            // file; otherwise it is moved whole into the emptied file. Example: limit 1024,
            // Position 1000, count 100 gives iRest 24, so 24 bytes fill this file and 76 remain.
            if (CanSplitData || count > m_iMaxFileLength)
            {
                // 残り容量分だけ書き込む
                int iRest = (int)(Math.Max((long)m_iMaxFileLength, this.Position) - this.Position);
                base.Write(buffer, offset, iRest);
                offset += iRest;
                count = iLength - iRest;
            }

            // Rotation happens before the recursive call, so the remaining bytes start a fresh
            // file; data larger than the limit recurses once per filled file.
            BackupAndResetStream();
            Write(buffer, offset, count);
        }

        /// <summary>
        /// 現在の内容をバックアップし、ストリームを空にする
        /// </summary>
        private void BackupAndResetStream()
        {
            // Flushing first puts buffered bytes on disk so the copy holds everything written so
            // far.
            this.Flush();
            File.Copy(Name, GetBackupFileName(), true);
            // Truncating the open stream keeps the same handle and file name for the next writes.
            this.SetLength(0L);
        }

        /// <summary>
        /// バックアップ先のファイル名を取得する
        /// </summary>
        /// <returns>バックアップファイル名</returns>
        private string GetBackupFileName()
        {
            // Bup1_ is the default when no slot qualifies, including when the backup count is zero
            // and the loop never runs.
            string sBackupName = Path.GetDirectoryName(Name) + "\\Bup1_" + Path.GetFileName(Name);
            FileInfo aFileInfo = new FileInfo(sBackupName);
            DateTime aLastWriteTime = DateTime.MinValue;

            // Picks the first missing slot, or the first slot older than the one before it.
            // Example with count 3: Bup1 and Bup2 exist with rising times and Bup3 is missing, so
            // Bup3 is returned. If all three exist in rising order, the last pass wraps back to
            // Bup1.
            for (int iIndex = 1; iIndex <= m_iMaxFileCount; iIndex++)
            {
                if (!aFileInfo.Exists || aLastWriteTime > aFileInfo.LastWriteTime)
                {
                    break;
                }
                aLastWriteTime = aFileInfo.LastWriteTime;

                if (iIndex == m_iMaxFileCount)
                {
                    // 全て使用済みなら先頭に戻る
                    sBackupName = Path.GetDirectoryName(Name) + "\\Bup1_" + Path.GetFileName(Name);
                }
                else
                {
                    sBackupName = Path.GetDirectoryName(Name) + "\\Bup" + (iIndex + 1) + "_" + Path.GetFileName(Name);
                    aFileInfo = new FileInfo(sBackupName);
                }
            }

            // The slot returned here is overwritten by File.Copy.
            return sBackupName;
        }
    }
}

/*
 * Keeps one chat transcript file per peer extension and server, in a folder named for the local
 * extension and IP beneath the default data path. ChatHistoryFileName builds the path that both
 * ReadChatHistory and SaveChatHistory use, so both resolve the same file for the same peer.
 * IsSaveChatHistoryRequire lets callers skip saving near-empty chats.
 */
namespace CA.Chat
{
    using System;
    using System.IO;
    using System.Text;

    internal class CChatHistoryHelper
    {
        private const string CHAT_HISTORY_EXTENSION = ".hist";
        /// <summary>
        /// Computed once when the helper is created, so later changes to the local extension or IP
        /// do not move an existing instance's folder.
        /// </summary>
        private string m_strChatHistoryFolder = (CA.DataBase.CDB_SETTING.m_defaultPath + @"\Chat\" + CA.Main.CDataBuffer.strExt + "@" + CA.Main.CDataBuffer.strIP + @"\");

        private string ChatHistoryFileName(string extNumber, string serverIP)
        {
            StringBuilder builder = new StringBuilder();
            try
            {
                string str = serverIP.Replace('.', '_');
                builder.Append(this.m_strChatHistoryFolder);
                builder.Append(extNumber);
                builder.Append("@");
                builder.Append(str);
                builder.Append(CHAT_HISTORY_EXTENSION);
            }
            catch (Exception exception)
            {
                LoggerIF.CErrorLog.writeError("[CChatHistoryHelper][ChatHistoryFileName] " + exception.Message);
            }
            return builder.ToString();
        }

        public bool IsSaveChatHistoryRequire(string chatContent)
        {
            bool flag = false;
            try
            {
                // Requires more than two lines: "a\nb" splits into 2 parts and is not saved, while
                // "a\nb\nc" splits into 3 and is.
                if (!string.IsNullOrEmpty(chatContent) && (chatContent.Split(new char[] { '\n' }).Length > 2))
                {
                    flag = true;
                }
            }
            catch (Exception exception)
            {
                LoggerIF.CErrorLog.writeError("[CChatHistoryHelper][IsSaveChatHistoryRequire] " + exception.Message);
            }
            return flag;
        }

        public string ReadChatHistory(string extName, string serverIP)
        {
            string str = string.Empty;
            StreamReader reader = null;
            string path = this.ChatHistoryFileName(extName, serverIP);
            try
            {
                // A missing file, or any read error, yields an empty string rather than null.
                if (File.Exists(path))
                {
                    reader = new StreamReader(path);
                    str = reader.ReadToEnd();
                    reader.Close();
                }
            }
            catch (Exception exception)
            {
                if (reader != null)
                {
                    reader.Close();
                }
                str = string.Empty;
                LoggerIF.CErrorLog.writeError("[CChatHistoryHelper][ReadChatHistory] " + exception.Message);
            }
            return str;
        }

        public bool SaveChatHistory(string extName, string serverIP, string chatContent)
        {
            bool flag = false;
            string path = this.ChatHistoryFileName(extName, serverIP);
            StreamWriter writer = null;
            try
            {
                // The old file is removed and the whole content rewritten, so the transcript
                // passed in must be complete; true is returned only after the writer closes.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                if (!Directory.Exists(this.m_strChatHistoryFolder))
                {
                    Directory.CreateDirectory(this.m_strChatHistoryFolder);
                }
                writer = new StreamWriter(path);
                writer.Write(chatContent);
                writer.Close();
                flag = true;
            }
            catch (Exception exception)
            {
                if (writer != null)
                {
                    writer.Close();
                }
                LoggerIF.CErrorLog.writeError("[CChatHistoryHelper][SaveChatHistory] " + exception.Message);
            }
            return flag;
        }
    }
}

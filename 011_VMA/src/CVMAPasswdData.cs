/*
 * Moves a single login password between an object and a list of strings. ExtractValues reads the
 * password from the first element of the first list, GetArrayList writes it back as a one-element
 * list, and SetDefaultParameter empties it.
 */
namespace VMA
{
    using System.Collections;

    internal class CVMAPasswdData : CFileData
    {
        public string m_strLoginPasswd = "";

        public override CFileData ExtractValues(params ArrayList[] argAlArray)
        {
            ArrayList list = argAlArray[0];
            CVMAPasswdData data = new CVMAPasswdData();
            try
            {
                // If the element is missing or is not a string, the cast or index throws, and the
                // catch leaves the password empty.
                data.m_strLoginPasswd = (string) list[0];
            }
            catch
            {
                data.SetDefaultParameter();
            }
            return data;
        }

        public override ArrayList GetArrayList(CFileData argCFileData, ArrayList argAlPassword)
        {
            CVMAPasswdData data = (CVMAPasswdData) argCFileData;
            if (argAlPassword == null)
            {
                argAlPassword = new ArrayList();
            }
            // Clearing first means the returned list holds only the password, even when the caller
            // passes a list that already has entries.
            argAlPassword.Clear();
            argAlPassword.Add(data.m_strLoginPasswd);
            return argAlPassword;
        }

        public override void SetDefaultParameter()
        {
            this.m_strLoginPasswd = "";
        }
    }
}

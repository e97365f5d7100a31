/*
 * Opens or sends e-mail by launching a separate CA_Mailer executable from the application's base
 * directory and handing it one command-line argument. Each public entry point funnels into
 * StartEmailClientProcess. That method refuses to start when the executable is missing or a
 * CA_Mailer process is already running, builds the argument in PrepareOpenMailerParam, and starts
 * the process without waiting. Chat text is turned into HTML by ConvertToHTML and written to fixed
 * temp files by CreateTemporaryHTMLChatFile, and their paths are passed instead of the text.
 */
using System;
using System.Diagnostics;
using System.IO;
using CA.DataBase;
using CA.Main;
using Components.CDialog;
using LanguageController;
using LoggerIF;
using System.Text;

namespace CA.Common
{
	internal class MailerInterface
	{
		/// <summary>
		/// Separates the five fields of the mailer argument; the sub-separator follows every
		/// recipient and every attachment, the last one included.
		/// </summary>
		const char CHAR_EMAIL_FIELD_SEPERATOR = '\n';
		const char CHAR_EMAIL_SUBFIELD_SEPERATOR = '*';
		const string STR_MAPIPROCESS_NAME = "CA_Mailer";
		const string MAPIEXE = "CA_Mailer.exe";	

		string m_StrMAPIApp = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, MAPIEXE);
		//Use Temp file .. Parameter Limitation : 255 character
		string STR_CHATHISTORY_TEMPFILE = Path.GetTempPath() + "\\CAChatHistory.html";
		/// <summary>
		/// Both temp file names are fixed, so each call overwrites the file left by the previous
		/// one.
		/// </summary>
		string STR_CHATBODY_TEMPFILE = Path.GetTempPath() + "\\CAMailerBodyTemp.txt";

		public static MailerInterface GetInstance
		{
			get
			{
				if( m_this == null )
				{
					m_this = new MailerInterface();
				}

				return m_this;
			}
		}
		static MailerInterface m_this = null;

		public MailerInterface()
		{
		}

		public bool StartEmailClient( string recipientName )
		{	
			return StartEmailClientProcess( true , string.Empty , new string[]{ recipientName } , null , string.Empty );
		}

		public bool StartEmailClient( string recipientName, string attachmentName )
		{
			return StartEmailClientProcess( true , string.Empty , new string[]{ recipientName } , new string[]{ attachmentName } , string.Empty );
		}

		public bool StartEmailClient( string emailSubject, string[] recipientList )
		{
			return StartEmailClientProcess(true , emailSubject , recipientList , null , string.Empty );
		}

		/// <summary>
		/// No recipient is passed, so the recipients field stays empty and a dialog is requested;
		/// depending on the language the chat goes either as an HTML attachment with an empty body
		/// or as the body itself.
		/// </summary>
		public bool StartChatEmailClient(string emailSubject, string emailBody)
		{
			string[] attachmentList = null;
			int selectedLanguage = 0;
			string strPreLanguage = string.Empty;

			//Set Language
			if(CWrapManager.Find(1, CEnum.DBTBL_INTEGER.db_option))
			{
				// selectedLanguage stays 0 when no option record is found or the column is DBNull.
				if(CWrapManager.Get("SELECTED_LANG") != System.DBNull.Value)
					selectedLanguage = (int) CWrapManager.Get("SELECTED_LANG");
			}

			//Check Language type
			if(selectedLanguage == (int)CommonConstants.eLanguage.Foreign)
			{
				//User chose Foreign.. 
				strPreLanguage = CWrapManager.Get("PRE_LANG").ToString();

				//When Language is UK, RU or ZH-CHS
				if(strPreLanguage.Equals("UK") || strPreLanguage.Equals("RU") || strPreLanguage.Equals("ZH-CHS"))
				{
					//Create HTML File
					string attachmentFile = CreateTemporaryHTMLChatFile(ConvertToHTML(emailBody), STR_CHATHISTORY_TEMPFILE);

					//Chatting History was created
					if(File.Exists(attachmentFile))
					{
						// The file is attached only if it exists; a failed write returns an empty
						// path, so the chat is then sent with neither attachment nor body.
						attachmentList = new string[]{ attachmentFile };
					}

					emailBody = string.Empty;
				}
			}
			else
			{
				//User does not choose Foreign
				string attachmentFile = CreateTemporaryHTMLChatFile(ConvertToHTML(emailBody), STR_CHATHISTORY_TEMPFILE);

				//Chatting History was created
				if(File.Exists(attachmentFile))
				{
					attachmentList = new string[]{ attachmentFile };
				}

				emailBody = string.Empty;
			}
			// When the Foreign branch matched none of the three languages, emailBody is still the
			// raw chat text, and PrepareOpenMailerParam writes it unconverted to the body temp
			// file.
			return StartEmailClientProcess(true, emailSubject, null, attachmentList, emailBody);
		}

		public bool SendEmail(string recipientName, string emailSubject, string emailBody )
		{ 
			// Both flags are false, so no dialog is requested and no message box appears if the
			// mailer cannot start; the false return is the only signal.
			return StartEmailClientProcess(false,false, emailSubject ,new string[] {recipientName} , null , emailBody );
		}

		private bool StartEmailClientProcess(bool openDialog, string emailSubject, string[] recipientList , string[] attachmentList, string emailBody)
		{
			// Interactive callers always get the error message box when the mailer cannot start.
			return StartEmailClientProcess(true,openDialog,emailSubject,recipientList,attachmentList,emailBody);			
		}

		private bool StartEmailClientProcess(bool bShowErrorMessage,bool openDialog, string emailSubject, string[] recipientList , string[] attachmentList, string emailBody)
		{
			//Check is possible open MailClient.
			if (false == CheckIsPosibleOpenMailer(bShowErrorMessage))
				return false;

			// For StartEmailClient("R1") the fields are "True", an empty subject, "R1*", no
			// attachments and no body, giving "True\n\nR1*\n\n".
			string mapiCommand = PrepareOpenMailerParam(openDialog, emailSubject, recipientList, attachmentList, emailBody);

			//Process: the fields go as one quoted argument, so their '\n' separators and empty fields
			//reach the mailer where the arguments are split at white space (Mono).
			Process.Start( m_StrMAPIApp , "\"" + mapiCommand.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"" );

			return true;
		}


		private bool CheckIsPosibleOpenMailer(bool bShowErrorMessage)
		{
			bool bOK = true;
			// A CA_Mailer process that is already running blocks a second one from being started.
			if (false == File.Exists(m_StrMAPIApp)
				|| 0 != Process.GetProcessesByName(STR_MAPIPROCESS_NAME).Length)
			{
				if (true == bShowErrorMessage)
				{
					CMessageBox.GetInstances().showMsg(LanguageControllerMain.GetInstance.GetText("Failed to start Mail Client. Please try again.", LanguageDataManager.AvailableCategory.Chat));
				}
				
				bOK = false;
			}

			return bOK;
		}

		private string PrepareOpenMailerParam(bool openDialog
			, string emailSubject
			, string[] recipientList
			, string[] attachmentList
			, string emailBody)
		{

			//Prepare String Builder
			StringBuilder buffer = new StringBuilder();

			//Open Window ?
			buffer.Append(openDialog.ToString());
			buffer.Append(CHAR_EMAIL_FIELD_SEPERATOR);

			//EmailSubject
			buffer.Append(emailSubject);
			buffer.Append(CHAR_EMAIL_FIELD_SEPERATOR);

			//List RecipientList
			if(recipientList != null)
			{
				for(int recipientCnt = 0; recipientCnt < recipientList.Length ; recipientCnt++)
				{
					buffer.Append(recipientList[recipientCnt]);
					buffer.Append(CHAR_EMAIL_SUBFIELD_SEPERATOR);
				}
			}
	
			buffer.Append(CHAR_EMAIL_FIELD_SEPERATOR);

			//List Attachment
			if (attachmentList != null)
			{
				for(int attachmentCnt = 0; attachmentCnt<attachmentList.Length ; attachmentCnt++)
				{
					buffer.Append(attachmentList[attachmentCnt]);
					buffer.Append(CHAR_EMAIL_SUBFIELD_SEPERATOR);
				}
			}
	
			buffer.Append(CHAR_EMAIL_FIELD_SEPERATOR);

			//Body Text
			if (emailBody!=null && ! emailBody.Equals(string.Empty))
			{
				//Avoid to ProcessCommandLineParameter failed > write email body at temp file
				this.CreateTemporaryHTMLChatFile(emailBody, STR_CHATBODY_TEMPFILE);
				//Email Body attachment
				buffer.Append(STR_CHATBODY_TEMPFILE);
			}
			else
				buffer.Append(""); //No email body included
	
			return buffer.ToString();
		}

		private string ConvertToHTML(string str)
		{
			char[] strtochange = str.ToCharArray();
			string convertedChar = "";
			foreach(char item in strtochange)
			{
				// Characters above 255 become decimal character references, e.g. a code point of
				// 1046 is written as "&#1046;"; characters up to 255 are kept as they are.
				if(System.Convert.ToUInt16(item) > 255)//Non-English
				{
					convertedChar += "&#";
					convertedChar += (System.Convert.ToUInt16(item)).ToString();
					convertedChar += ";";
				}
				else
					convertedChar += item.ToString();
			}
			// This runs after the entity pass, which adds no '<'; for example "a<b\n" becomes
			// "a&ltb<br>".
			convertedChar = convertedChar.Replace("<","&lt");
			convertedChar = convertedChar.Replace("\n", "<br>");

			return convertedChar;
		}

		private string CreateTemporaryHTMLChatFile(string chatContent, string strTempFileName)
		{
			string strFilePath = strTempFileName;
			StreamWriter writer = null;
			try
			{
				// Removes the file left by an earlier call before the new content is written.
				if(File.Exists(strFilePath))
					File.Delete(strFilePath);

				// A StreamWriter opened on a path writes UTF-8 without a byte order mark, so
				// characters from 128 to 255 that ConvertToHTML kept become two bytes each.
				writer = new StreamWriter(strFilePath);
				writer.Write(chatContent);
				writer.Close();
			}
			catch  (Exception e)
			{
				if (writer != null)
					writer.Close();
				// An empty path tells callers that check File.Exists that nothing was written; the
				// error goes only to the console, not to the error log.
				strFilePath = string.Empty;//Fail
				Console.WriteLine("Error: " + e.Message);
			}
			return strFilePath;
		}		
	}
}

/*
 * Keeps one shared instance that maps language names to language files, loads the chosen file's
 * strings into a table and writes those strings into the Text of registered Windows Forms
 * controls. Load scans the data directory for .lang files, records each file's "Language" value
 * against its file name in the setting file under the per-user application data folder, then
 * ChangeLanguage resolves the requested or stored default language to a file, reloads the string
 * table and refreshes every registered control. AddControl and RemoveControl work only after a
 * load has set the loaded flag; until then they return LanguageFileNotLoad. Retrieve reads
 * unescaped strings from the table and returns a single space for a missing key. All file access
 * goes through one DataManager whose Startup call selects the file to use, so each step starts it
 * on its own file before reading or writing.
 */
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;

namespace UMA
{
	/// <summary>
	/// 【クラス説明】<br />
	/// 言語ファイル操作を行う。
	/// </summary>
	public class LanguageController
	{
		#region 静的メンバ
		/// <summary>
		/// シングルトンオブジェクト
		/// </summary>
		internal static LanguageController mInstance;
		#endregion

		#region インスタンスメンバ
		/// <summary>
		/// コントロールを管理する
		/// </summary>
		private Hashtable mHTControl;
		/// <summary>
		/// 言語文字列を管理する
		/// </summary>
		private Hashtable mHTLanguage;
		/// <summary>
		/// 現在使っている言語ファイル名
		/// </summary>
		private string mLanguageFile;
		/// <summary>
		/// 言語ファイル名一覧
		/// </summary>
		private string mLanguageSetting = "setting.lang";
		/// <summary>
		/// 言語ファイルが読み込まれかのフラグ
		/// 読み込み成功はtrue;
		/// それ以外はfalse;
		/// </summary>
		private bool mLanguageFileLoad;
		/// <summary>
		/// Controlをリストで保存
		/// </summary>
		private ArrayList mControlList;
		/// <summary>
		/// ファイル操作管理
		/// </summary>
		private DataManager mDataManager;
		/// <summary>
		/// デフォルトファイル
		/// </summary>
		private string mDefault = "EnglishUS";
		/// <summary>
		/// 設定ファイルディレクトリ
		/// </summary>
		private string mDirecory = Application.StartupPath + @"\data";
		/// <summary>
		/// 言語ファイルの管理ファイルディレクトリ
		/// </summary>
		private string mLanguageSettingDir = String.Empty;
		/// <summary>
		/// 文字列操作
		/// </summary>
		private StringBuilder mSbuilder;
		#endregion


		#region インスタンスメソッド
		/// <summary>
		/// コントロールを管理リストの初期化.
		/// （Controlがkeyで保存される）<br />
		/// 文字列を管理リストの初期化.
		/// （文字列がkeyで保存される）<br />
		/// 言語ファイル名を初期化<br />
		/// 言語ファイル読み込みフラグ
		/// </summary>
		/// <returns>なし</returns>
		private LanguageController()
		{
			// Control values are either a single Control or an ArrayList of Controls per key;
			// language values are strings or nested Hashtables per category.
			mHTControl = new Hashtable();
			mHTLanguage = new Hashtable();
			mDataManager = new DataManager();
			mControlList = new ArrayList();

			// The setting-file path is the application data folder plus fixed subfolders; the
			// trailing backslash lets the file name be appended directly.
			mLanguageSettingDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Lorvolin\" + @"Communication Assistant\" + @"UM Playback Control\" + @"\";
			mSbuilder = new StringBuilder();
			mSbuilder.Append(mLanguageSettingDir);
			mSbuilder.Append(mLanguageSetting);
			// mLanguageSetting changes here from the bare name to a full path, so ScanFiles
			// compares file names against the literal "setting.lang" instead of this field.
			mLanguageSetting = mSbuilder.ToString();
			// The shared builder is emptied after each use; ScanFiles and ChangeLanguage append to
			// it and expect it to start empty.
			mSbuilder.Length = 0;
		}

		/// <summary>
		/// LanguageController終了処理
		/// </summary>
		~LanguageController()
		{
			mHTControl.Clear();
			mHTControl = null;
			mHTLanguage.Clear();
			mHTLanguage = null;
			mControlList.Clear();
			mControlList = null;
		}

		/// <summary>
		/// LanguageControllerのインスタンス取得
		/// </summary>
		protected static LanguageController Instance
		{
			get
			{
				// Created lazily on first access with no locking.
				if (mInstance == null)
				{
					mInstance = new LanguageController();
				}
				return mInstance;
			}
		}

		/// <summary>
		/// 言語ファイルを読み込み、言語処理開始<br />
		/// 『Default』が言語ファイルのデフォルト値<br />
		/// 読み込みエラーが発生時、エラーを返却します.
		/// </summary>
		/// <returns>Succeed=成功,Error=失敗</returns>
		private ELCResponseCode Loads()
		{
			ELCResponseCode result;
			// The directory is scanned only while no load has succeeded; once ChangeLanguage sets
			// the flag, later calls go straight to the language change.
			if (!mLanguageFileLoad)
			{
				result = ScanFiles();
				if (result != ELCResponseCode.Succeed)
				{
					return result;
				}
			}
			// "Default" is a marker telling ChangeLanguage to use the file stored under the
			// Default record, falling back to the EnglishUS entry.
			result = ChangeLanguage("Default");
			return result;
		}

		/// <summary>
		/// 言語ファイルを読み込み、言語処理開始<br />
		/// 読み込みエラーが発生時、エラーを返却します.
		/// </summary>
		/// <returns>Succeed=成功,Error=失敗</returns>
		public static ELCResponseCode Load(string inLanguage)
		{
			return Instance.Loads(inLanguage);
		}

		/// <summary>
		/// 言語ファイルを読み込み、言語処理開始<br />
		/// 読み込みエラーが発生時、エラーを返却します.
		/// </summary>
		/// <returns>Succeed=成功,Error=失敗</returns>
		private ELCResponseCode Loads(string inLanguage)
		{
			ELCResponseCode result;
			if (!mLanguageFileLoad)
			{
				result = ScanFiles();
				if (result != ELCResponseCode.Succeed)
				{
					return result;
				}
			}
			result = ChangeLanguage(inLanguage);
			return result;
		}

		/// <summary>
		/// 言語ファイルを読み込み、言語処理開始<br />
		/// 読み込みエラーが発生時、エラーを返却します.
		/// </summary>
		/// <returns>Succeed=成功,Error=失敗</returns>
		public static ELCResponseCode Load()
		{
			return Instance.Loads();
		}

		/// <summary>
		/// 言語ファイルディレクトリファイルを走査
		/// 走査エラーが発生時、エラーを返します。
		/// </summary>
		/// <returns>Succeed=成功,Error=失敗</returns>
		private ELCResponseCode ScanFiles()
		{
			// Only a missing data directory gives Error; an empty directory still rewrites the
			// setting file with an empty map.
			if (Directory.Exists(mDirecory))
			{
				Hashtable mHTTempLanguage = new Hashtable();
				Hashtable mHTTempSetting = new Hashtable();
				DirectoryInfo mDInfo = new DirectoryInfo(mDirecory);
				FileInfo[] files = mDInfo.GetFiles("*.lang");
				foreach (FileInfo file in files)
				{
					// Skips the setting file itself so it is not listed as a language.
					if (file.Name == "setting.lang")
					{
						continue;
					}
					mSbuilder.Append(mDirecory);
					mSbuilder.Append(@"\");
					mSbuilder.Append(file.Name);
					mDataManager.Startup(mSbuilder.ToString());
					mSbuilder.Length = 0;
					// Reads the file's "Language" record, the display name that becomes the key in
					// the map.
					mDataManager.Retrieve(mHTTempLanguage,"Language");
					Hashtable Ht = mHTTempSetting["Language"] as Hashtable;
					if (Ht == null)
					{
						Ht = new Hashtable();
					}
					// Keys are language names and values are file names, e.g. a file en.lang whose
					// Language record is English adds English → en.lang; two files with the same
					// language name make Hashtable.Add throw.
					Ht.Add(mHTTempLanguage["Language"],file.Name);
					mHTTempSetting.Remove("Language");
					// Re-storing the table under the single "Language" key makes the map built on
					// the first file persist for the rest of the loop.
					mHTTempSetting.Add("Language",Ht);
					// Emptied so the next file's Retrieve does not see this file's values.
					mHTTempLanguage.Clear();
				}
				mDataManager.Startup(mLanguageSetting);
				// The old Language record is deleted before writing, so the stored map lists only
				// files found in this scan.
				mDataManager.Input(EDMInputMode.Delete,"Language",null);
				mDataManager.Input(EDMInputMode.Write,mHTTempSetting);
				mHTTempLanguage.Clear();
				mHTTempLanguage = null;
				mHTTempSetting.Clear();
				mHTTempSetting = null;
			}
			else
			{
				return ELCResponseCode.Error;
			}
			return ELCResponseCode.Succeed;
		}

		/// <summary>
		/// コントロールを管理リストへ追加
		/// 
		/// 言語ファイルが読み込めない場合、
		/// ELCResponseCode.LanguageFileNotLoad を返却します。
		/// </summary>
		/// <param name="inKey">コントロールに対応しているキー</param>
		/// <param name="inControl">登録コントロール</param>
		/// <returns>Succeed=成功<br />Error = Controlの追加に失敗<br />
		/// LanguageFileNotLoad = 言語ファイル未読込</returns>
		public static ELCResponseCode AddControl(string inKey, Control inControl)
		{
			return Instance.AddControls(inKey, inControl);
		}

		/// <summary>
		/// コントロールを管理リストへ追加
		/// 既存のKeyが存在しないの場合新しいKeyを作成する。
		/// 新のKeyが存在する場合
		/// 既存のControlはControlならそのままArrayListに格納する
		/// ArrayListの場合ArrayListにそのまま追加
		/// 
		/// 言語ファイルが読み込めない場合、
		/// ELCResponseCode.LanguageFileNotLoad を返却します。
		/// </summary>
		/// <param name="inKey">コントロールに対応しているキー</param>
		/// <param name="inControl">登録コントロール</param>
		/// <returns>Succeed=成功<br />Error = Controlの追加に失敗<br />
		/// LanguageFileNotLoad = 言語ファイル未読込</returns>
		private ELCResponseCode AddControls(string inKey, Control inControl)
		{
			ELCResponseCode result = ELCResponseCode.Succeed;

			// Registration needs a successful load, since a new control is given its text
			// immediately.
			if (mLanguageFileLoad)
			{
				if (!mHTControl.Contains(inKey))
				{
					// The first control for a key is stored directly, not in a list.
					mHTControl.Add(inKey, inControl);
				}
				else
				{
					Control oldControl = mHTControl[inKey] as Control;
					if (oldControl != null)
					{
						// 既存に存在する
						if (oldControl.Equals(inControl))
						{
							// Registering the same control twice returns ControlExists and does
							// not refresh its text.
							return ELCResponseCode.ControlExists;
						}

						// A second, different control turns the entry into a list holding both, in
						// registration order.
						ArrayList tmp = new ArrayList();
						mHTControl.Remove(inKey);
						tmp.Add(oldControl);
						tmp.Add(inControl);
						mHTControl.Add(inKey, tmp);
					}
					else
					{
						// 既存の要素はArrayList
						ArrayList oldControlList = mHTControl[inKey] as ArrayList;
						if (oldControlList != null)
						{
							// 既存に存在する
							if (oldControlList.Contains(inControl))
							{
								return ELCResponseCode.ControlExists;
							}

							oldControlList.Add(inControl);
						}
						else
						{
							// Any value that is neither a Control nor an ArrayList is rejected.
							return ELCResponseCode.Error;
						}
					}
				}
				string[] str = { inKey };
				// Only this key is refreshed; if the table has no string for it, Update returns
				// Error but the control stays registered.
				result = UpdateControl(str);
			}
			else
			{
				return ELCResponseCode.LanguageFileNotLoad;
			}

			return result;
		}

		/// <summary>
		/// コントロールを管理リストから削除
		/// 
		/// 言語ファイルが読み込めない場合、
		/// ELCResponseCode.LanguageFileNotLoad を返却します。
		/// </summary>
		/// <param name="inKey">コントロールに対応しているキー</param>
		/// <param name="inControl">登録コントロール</param>
		/// <returns>Succeed=成功<br />Error = Controlに対応しているKeyが未登録<br />
		/// LanguageFileNotLoad = 言語ファイル未読込<br />
		/// ControlNotExists = コントロールリスト未登録</returns>
		public static ELCResponseCode RemoveControl(string inKey, Control inControl)
		{

			return Instance.RemoveControls(inKey, inControl);
		}

		/// <summary>
		/// コントロールを管理リストから削除<br />
		/// 登録Keyの検証を行い、keyが未登録の場合、
		/// ELCResponseCode.Errorを返却する<br />
		/// 登録Keyが存在し、コントロールがControlの場合
		/// 登録keyに対応しているコントロールを削除する<br />
		/// 登録Keyが存在し、コントロールがArrayListの場合<br />
		/// ArrayListに存在しているコントロールを削除する<br />
		/// ArrayListにコントロールが０になった場合、登録Keyを削除する<br />
		/// 
		/// 言語ファイルが読み込めない場合、
		/// ELCResponseCode.LanguageFileNotLoad を返却します。
		/// </summary>
		/// <param name="inKey">コントロールに対応しているキー</param>
		/// <param name="inControl">登録コントロール</param>
		/// <returns>Succeed=成功<br />Error = 失敗<br />
		/// LanguageFileNotLoad = 言語ファイル未読込<br />
		/// Error = Controlに対応しているKeyが未登録<br />
		/// ControlNotExists = コントロールリスト未登録</returns>
		private ELCResponseCode RemoveControls(string inKey, Control inControl)
		{
			if (mLanguageFileLoad)
			{
				if (!mHTControl.Contains(inKey))
				{
					return ELCResponseCode.Error;
				}
				Control tmpControl = mHTControl[inKey] as Control;
				if (tmpControl != null)
				{
					// With a single control stored, the whole key is removed; inControl is
					// compared only in the list case.
					mHTControl.Remove(inKey);
				}
				else
				{
					ArrayList tmpControlList = mHTControl[inKey] as ArrayList;
					if (tmpControlList != null)
					{
						if (tmpControlList.Contains(inControl))
						{
							tmpControlList.Remove(inControl);
							// Removing the last control in a list drops the key, so empty lists
							// are not kept; a list left with one control stays a list.
							if (tmpControlList.Count == 0)
							{
								mHTControl.Remove(inKey);
							}
						}
						else
						{
							return ELCResponseCode.ControlNotExists;
						}
					}
					else
					{
						return ELCResponseCode.Error;
					}
				}
			}
			else
			{
				return ELCResponseCode.LanguageFileNotLoad;
			}
			return ELCResponseCode.Succeed;
		}

		/// <summary>
		/// 登録した文字列を取得<br />
		/// 取得した文字列はUnicodeです。<br />
		/// Key Ht["category" "inKey"] が存在しない場合
		/// 空白文字（' '）が返却されます。
		/// </summary>
		/// <param name="category">分類</param>
		/// <param name="inKey">取得文字列Key</param>
		/// <returns>取得文字列 存在しない場合は1文字（' '）が返却されます。</returns>
		public static string Retrieve(string category, string inKey)
		{
			return Instance.Retrieves(category, inKey);
		}

		/// <summary>
		/// 登録した文字列を取得<br />
		/// 取得した文字列はUnicodeです。<br />
		/// Key Ht["category" "inKey"] が存在しない場合
		/// 空白文字（' '）が返却されます。
		/// </summary>
		/// <param name="category">分類</param>
		/// <param name="inKey">取得文字列Key</param>
		/// <returns>取得文字列 存在しない場合は1文字（' '）が返却されます。</returns>
		private string Retrieves(string category, string inKey)
		{
			// A single space, not an empty string, is the value for any missing category or key.
			string strText = " ";
			if (mHTLanguage.Contains(category))
			{
				// Only values whose exact type is Hashtable are treated as categories.
				if (mHTLanguage[category].GetType() == typeof(Hashtable))
				{
					if (((Hashtable)mHTLanguage[category]).Contains(inKey))
					{
						// Regex.Unescape turns escape sequences written in the file into
						// characters, e.g. a stored \n becomes a line break.
						strText = Regex.Unescape(((Hashtable)mHTLanguage[category])[inKey].ToString());
					}
				}
			}
			return strText;
		}

		/// <summary>
		/// 登録した文字列を取得<br />
		/// 取得した文字列はUnicodeです。<br />
		/// Key　"inKey" が存在しない場合空白文字（' '）が返却されます。
		/// </summary>
		/// <param name="inKey">取得文字列Key</param>
		/// <returns>取得文字列 存在しない場合は1文字（' '）が返却されます。</returns>
		public static string Retrieve(string inKey)
		{
			return Instance.Retrieves(inKey);
		}

		/// <summary>
		/// 登録した文字列を取得<br />
		/// 取得した文字列はUnicodeです。<br />
		/// Key　"inKey" が存在しない場合空白文字（' '）が返却されます。
		/// </summary>
		/// <param name="inKey">取得文字列Key</param>
		/// <returns>取得文字列 存在しない場合は1文字（' '）が返却されます。</returns>
		private string Retrieves(string inKey)
		{
			string strText = " ";
			if (mHTLanguage.Contains(inKey))
			{
				return Regex.Unescape(mHTLanguage[inKey].ToString());
			}
			return strText;
		}

		/// <summary>
		/// デフォルト言語を取得
		/// 言語設定ファイルが存在しないの場合nullを返却する
		/// 言語設定ファイルの中で"Default"が存在しないの場合nullを返却する
		/// "Default"の言語ファイルに対応する言語名を返却する
		/// 上記条件を満たしていない場合nullを返却する
		/// </summary>
		public static string GetDefault
		{
			get
			{
				return Instance.GetDefaults();
			}
		}

		/// <summary>
		/// デフォルト言語を取得
		/// 言語設定ファイルが存在しないの場合nullを返却する
		/// 言語設定ファイルの中で"Default"が存在しないの場合nullを返却する
		/// "Default"の言語ファイルに対応する言語名を返却する
		/// 上記条件を満たしていない場合nullを返却する
		/// </summary>
		private string GetDefaults()
		{
			string resultValue = null;
			string tmpValue = "";
			EDMResponseCode result = mDataManager.Startup(mLanguageSetting);
			if (result == EDMResponseCode.FileNotExists)
			{
				return resultValue;
			}

			string[] param = null;
			Hashtable swap = new Hashtable();
			// A null record list is passed, and both the Default and Language records are then
			// read from swap.
			result = mDataManager.Retrieve(swap, param);

			if (result == EDMResponseCode.RecordNotExists ||
				result == EDMResponseCode.Error)
			{
				return resultValue;
			}

			if (swap.Contains("Default"))
			{
				tmpValue = (swap["Default"]).ToString();
			}
			else
			{
				return resultValue;
			}

			// Default holds a file name, so the name is found by reverse lookup: with Language
			// {English → en.lang} and Default en.lang, the result is English; the first matching
			// entry wins.
			Hashtable mtmp = swap["Language"] as Hashtable;
			if (mtmp != null)
			{
				foreach (DictionaryEntry Item in mtmp)
				{
					if (Item.Value.ToString() == tmpValue)
					{
						resultValue = Item.Key.ToString();
						break;
					}
				}
			}
			return resultValue;
		}

		/// <summary>
		/// 言語切替
		/// 
		/// 言語設定ファイルを読み込めない場合、
		/// ELCResponseCode.LanguageFileNotExistsを返却する
		/// 言語設定ファイルの中で引数inLanguageが存在しない場合、
		/// ELCResponseCode.Errorを返却する
		/// 既存に保存している言語ファイルをクリアして、登録されている言語ファイルを読み込む、
		/// アップデートControlが失敗場合、ELCResponseCode.Errorを返却する
		/// </summary>
		/// <param name="inLanguage">Defaultパラメータ</param>
		/// <returns>Succeed=成功,<br />LanguageFileNotExists = 言語ファイルが存在しない,<br />
		/// Error = 失敗</returns>
		private ELCResponseCode ChangeLanguage(string inLanguage)
		{
			EDMResponseCode result;
			result = mDataManager.Startup(mLanguageSetting);
			if (result == EDMResponseCode.FileNotExists)
			{
				// A missing setting file clears the flag, so AddControl and RemoveControl refuse
				// work until a later load succeeds.
				mLanguageFileLoad = false;
				return ELCResponseCode.LanguageFileNotExists;
			}
			Hashtable mHTTempSetting = new Hashtable();
			string[] param = null;
			result = mDataManager.Retrieve(mHTTempSetting, param);
			if (result == EDMResponseCode.Error)
			{
				return ELCResponseCode.Error;
			}
			// The flag is set as soon as the setting file reads, before the language or string
			// file is resolved, so later failures in this method still leave registration enabled.
			mLanguageFileLoad = true;


			if (inLanguage.Equals("Default"))
			{
				if (mHTTempSetting.Contains(inLanguage))
				{
					mLanguageFile = mHTTempSetting[inLanguage].ToString();
					// An empty Default value falls back to the EnglishUS entry, which is then
					// saved as the new Default.
					if (String.IsNullOrEmpty(mLanguageFile))
					{
						Hashtable mTmpHtLanguage = mHTTempSetting["Language"] as Hashtable;
						if (mTmpHtLanguage != null)
						{
							try
							{
								// Without an EnglishUS entry the indexer gives null and ToString
								// throws, which is turned into Error.
								mLanguageFile = mTmpHtLanguage[mDefault].ToString();
								mDataManager.Input(EDMInputMode.Edit, "Default", mLanguageFile);
							}
							catch (Exception)
							{
								return ELCResponseCode.Error;
							}
						}
						else
						{
							return ELCResponseCode.Error;
						}
					}
				}
				else
				{
					// With no Default record, one is first written empty so the Edit below has a
					// record to change.
					mDataManager.Input(EDMInputMode.Write, "Default", "");
					
					Hashtable mTmpHtLanguage = mHTTempSetting["Language"] as Hashtable;
					if (mTmpHtLanguage != null)
					{
						try
						{
							mLanguageFile = mTmpHtLanguage[mDefault].ToString();
							mDataManager.Input(EDMInputMode.Edit, "Default", mLanguageFile);
						}
						catch (Exception)
						{
							return ELCResponseCode.Error;
						}
					}
					else
					{
						return ELCResponseCode.Error;
					}
				}
			}
			else
			{
				Hashtable mHTLanguageSetting = mHTTempSetting["Language"] as Hashtable;
				if (mHTLanguageSetting != null)
				{
					if (mHTLanguageSetting.Contains(inLanguage))
					{
						try
						{
							mLanguageFile = mHTLanguageSetting[inLanguage].ToString();
							// The chosen file is saved as Default so a later Load() without a
							// language restores it; Write is used when the record does not exist
							// yet.
							result = mDataManager.Input(EDMInputMode.Edit, "Default", mLanguageFile);
							if (result == EDMResponseCode.RecordNotExists)
							{
								mDataManager.Input(EDMInputMode.Write, "Default", mLanguageFile);
							}
						}
						catch (Exception)
						{
							return ELCResponseCode.Error;
						}
					}
					else
					{
						return ELCResponseCode.Error;
					}
				}
				else
				{
					return ELCResponseCode.Error;
				}
			}


			mSbuilder.Append(mDirecory);
			mSbuilder.Append(@"\");
			mSbuilder.Append(mLanguageFile);
			// The string file is read from the data directory, not from the application data
			// folder where the setting file lives.
			result = mDataManager.Startup(mSbuilder.ToString());
			mSbuilder.Length = 0;

			if (result == EDMResponseCode.FileNotExists)
			{
				return ELCResponseCode.LanguageFileNotExists;
			}

			// Cleared first so strings from the previous language do not remain; on a read error
			// the table may be left empty or partly filled.
			mHTLanguage.Clear();
			result = mDataManager.Retrieve(mHTLanguage, param);
			if (result == EDMResponseCode.Error)
			{
				return ELCResponseCode.LanguageFileNotExists;
			}

			// Every registered control is refreshed and the first Error stops the refresh.
			ELCResponseCode flag = UpdateControl();

			return flag;
		}

		/// <summary>
		/// 言語名一覧
		/// </summary>
		/// <returns></returns>
		public static string[] AvailableLanguage()
		{
			return Instance.AvailableLanguages();
		}

		/// <summary>
		/// 言語名一覧
		/// </summary>
		/// <returns></returns>
		private string[] AvailableLanguages()
		{
			// Rescanning makes the list reflect the .lang files present now.
			ScanFiles();
			string[] rtnStr = null;
			ScanFiles();
			EDMResponseCode result = mDataManager.Startup(mLanguageSetting);
			if (result == EDMResponseCode.FileNotExists)
			{
				return rtnStr;
			}
			Hashtable swap = new Hashtable();
			result = mDataManager.Retrieve(swap, "Language");
			if (result == EDMResponseCode.RecordNotExists ||
				result == EDMResponseCode.Error)
			{
				return rtnStr;
			}

			Hashtable tmpHt = swap["Language"] as Hashtable;
			if (tmpHt != null)
			{
				rtnStr = new string[tmpHt.Count];
				int i = 0;
				foreach (DictionaryEntry Item in tmpHt)
				{
					// Returns the display names, the keys of the Language map, in Hashtable
					// enumeration order; the result is null when the setting file or Language
					// record is missing.
					rtnStr[i] = Item.Key.ToString();
					i++;
				}
			}
			return rtnStr;
		}

		/// <summary>
		/// Controlを更新
		/// 
		/// 引数が１以上設定されている場合、
		/// 一致するKeyに関するControlを更新する。
		/// 引数が設定されていない場合、
		/// すべてのControlを更新する。
		/// ControlのUpdateが失敗場合、エラーを返却します。
		/// </summary>
		/// <param name="inKey">Controlが対応しているレイベル文字列</param>
		/// <returns>Succeed=成功,
		/// Error = Controlの更新に失敗</returns>
		private ELCResponseCode UpdateControl(params string[] inKey)
		{
			ELCResponseCode retObj = ELCResponseCode.Succeed;
			// With no keys every registered entry is refreshed; the loop stops at the first Error
			// and returns it.
			if (inKey.Length == 0)
			{
				foreach (DictionaryEntry item in mHTControl)
				{
					retObj = Update(item.Value, item.Key.ToString());
					if (retObj == ELCResponseCode.Error)
					{
						break;
					}
				}
			}
			else
			{
				foreach (string str in inKey)
				{
					// A key not in the control table gives null, which Update reports as Error.
					retObj = Update(mHTControl[str], str);
					if (retObj == ELCResponseCode.Error)
					{
						break;
					}
				}
			}
			return retObj;
		}

		/// <summary>
		/// Controlを更新
		/// ControlがArrayListの場合、ArrayListに含まれるControlを更新する
		/// ControlがControlの場合、Controlを更新する
		/// それ以外はエラーを返却する
		/// 更新のKeyに対応する言語文字列が存在しない場合、
		/// エラーを返却する
		/// </summary>
		/// <param name="inObj">取得ObjControl</param>
		/// <param name="inKey">取得ObjControl Key</param>
		/// <returns>Succeed = 成功
		/// Error = 失敗</returns>
		private ELCResponseCode Update(object inObj, string inKey)
		{
			try
			{
				ArrayList inTempObj = inObj as ArrayList;
				if (inTempObj != null)
				{
					// Non-Control items in a list are skipped without error.
					for (int i = 0; i < inTempObj.Count; i++)
					{
						Control rebackObj = inTempObj[i] as Control;
						if (rebackObj != null)
						{
							// A key with no string makes the indexer return null and ToString
							// throw, so Error is returned and controls earlier in the list keep
							// their new text.
							rebackObj.Text = Regex.Unescape(mHTLanguage[inKey].ToString());
						}
					}
				}
				else
				{
					Control rebackObj = inObj as Control;
					if (rebackObj != null)
					{
						rebackObj.Text = Regex.Unescape(mHTLanguage[inKey].ToString());
					}
					else
					{
						return ELCResponseCode.Error;
					}
				}
			}
			catch (Exception)
			{
				return ELCResponseCode.Error;
			}
			return ELCResponseCode.Succeed;
		}
		#endregion
	}
}

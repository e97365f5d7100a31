using System.Collections;

namespace UMA
{
    /// <summary>
    /// 【Data説明】
    /// ダイヤル情報保存用クラス
    /// </summary>
	internal class CUMADialHistoryData : CFileData
    {
		#region メンバ変数

		/// <summary>
		/// ダイヤル履歴
		/// </summary>
		public string DialHistory = "";
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CUMADialHistoryData()
		{
		}
		
		/// <summary>
		/// クラス初期化
		/// </summary>
		public override void SetDefaultParameter()
		{
			DialHistory = "";
		}
		
		/// <summary>
		/// 文字列配列に格納する
		/// </summary>
		/// <param name="cFileData">書き込むCFileData型データ</param>
		/// <param name="alList">書き込むデータを格納しているリスト</param>
		/// <returns>書き込んだリスト</returns>
		public override ArrayList GetArrayList(CFileData cFileData, ArrayList alList)
		{
			CUMADialHistoryData data = (CUMADialHistoryData)cFileData;
			if (alList == null)
			{
				alList = new ArrayList();
			}
			// The whole list is replaced by the single history line, dropping any earlier
			// contents.
			alList.Clear();
			alList.Add(data.DialHistory);
			return alList;
		}

		/// <summary>
		/// ファイルから読み込んだ値を格納する配列を抽出し値を分離し格納する
		/// </summary>
		/// <param name="mAlArgument">ファイルから読み込んだ値を格納する配列</param>
		/// <returns>読み込んだデータを格納しているクラス</returns>
		public override CFileData ExtractValues(params ArrayList[] mAlArgument)
		{
			ArrayList tmpAl = mAlArgument[0];
			CUMADialHistoryData reObj = new CUMADialHistoryData();
			try
			{
				// Only the first line is read; an empty list throws and leaves the history empty.
				reObj.DialHistory = (string)tmpAl[0];

			}
			catch
			{
				reObj.SetDefaultParameter();
			}
			return( reObj );
		}
	}
}

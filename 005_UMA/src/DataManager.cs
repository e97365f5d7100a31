using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace UMA
{
	/// <summary>
	/// DataManager Class
	/// 
	/// This class is used to create and modify the XML file and will use
	/// Key-Value Pair to manage the files data.
	/// The XML file format must have the Root node and reserved filter.
	/// (EX. <Root><Filter></Filter><Data>Data is here</Data></Root>)
	/// </summary>
	/// 
	public class DataManager
	{
        /// <summary>
        /// Represents a retrieving filter string which is used in Retrieve() 
        /// Retrieve all data in file.
        /// </summary>
        public static readonly string[] AllFilter = new string[0];

		#region Constructor , Destructor

		/// <summary>
		/// Startup must run before any other call, because it sets mFileName and mFileExists, which
		/// every operation checks. Each operation reloads the file into this shared document.
		/// </summary>
		public DataManager()
		{
			mXmlDoc = new XmlDocument();
		}

		~DataManager()
		{
			mXmlDoc = null;
		}
		#endregion


		#region Public Method
		/// <summary>
		/// DataManager Start-up
		/// </summary>
		/// <param name="fileName">file name</param>
		/// <returns>Startup result code</returns>
		public EDMResponseCode Startup( string fileName )
		{
			// Startup only records whether the file exists and reads nothing. After this, only
			// CreateNewXMLFile and DeleteAll change mFileExists, so a file created or deleted
			// elsewhere is not noticed.
			mFileName = fileName;

			if( File.Exists( mFileName ) == false )
			{
				/// when file not exists.
				mFileExists = false;
				return EDMResponseCode.FileNotExists;
			}
			else
			{
				/// when file exist.
				mFileExists = true;
				return EDMResponseCode.FileExists;
			}
		}

		/// <summary>
		/// Retrieve file and make retrieved data to hash table
		/// </summary>
		/// <param name="hashTable">place to store</param>
		/// <param name="filterString">retrieving filter</param>
		/// <returns>Getting data result</returns>
		public EDMResponseCode Retrieve( Hashtable hashTable, string[] filterString )
		{
			// The checks run in the opposite order from the single-key overload. With no file and
			// a null table, this one returns FileNotExists and the other returns Error.
			if( mFileExists == false )
			{
				// File not exists. it is an error.
				return EDMResponseCode.FileNotExists;
			}
			if( hashTable == null )
			{
				// destination parameter have problem,
				return EDMResponseCode.Error;
			}

			// Error check OK. start retrieving
			XmlTextReader xmlReader = new XmlTextReader( mFileName );
			xmlReader.WhitespaceHandling = WhitespaceHandling.All;

			try
			{
				mXmlDoc.Load( xmlReader );

				XmlNode root = mXmlDoc.DocumentElement;
				// Every child of Root is cast to XmlElement, so a comment or other non-element
				// node directly under Root makes the call return Error.
				IEnumerator effectiveNodes = root.GetEnumerator();

				// In the case of retrieving all data in file
				if( filterString == null || filterString.Length == 0 )
				{
					while( effectiveNodes.MoveNext() )
					{
						XmlElement node = (XmlElement)( effectiveNodes.Current );

						// Data stored exist
						if( node.HasChildNodes )
						{
							// The first child decides the shape. Text content such as Vol = 5
							// gives "Vol" → "5". Child elements X = 1 and Y = 2 under Win give
							// "Win" → {X:"1", Y:"2"}. Text following child elements fails the cast
							// below.
							XmlElement childNode = node.ChildNodes[ 0 ] as XmlElement;

							// When data stored is a hash table
							if( childNode != null )
							{
								Hashtable nodeTable = new Hashtable();

								foreach( XmlElement childRctNode in node )
								{
									nodeTable.Add( childRctNode.Name, childRctNode.InnerText );
								}
								// Hashtable.Add throws on a key already present, whether it is
								// repeated in the file or already in the caller's table. The call
								// then returns Error with the table partly filled.
								hashTable.Add( node.Name, nodeTable );
							}

							// When  data stored is a string
							else
							{
								hashTable.Add( node.Name, node.InnerText );
							}
						}
							// Data stored not exist
						else
						{
							// An empty element yields an empty string.
							hashTable.Add( node.Name, node.InnerText );
						}
					}
				}
				else
				{
					// Filters apply only to second-level names and compare case-sensitively.
					// Plain-text entries are always returned, and a table with no match is added
					// empty. Filter {"X"} on the Win example gives {X:"1"}.
					while( effectiveNodes.MoveNext() )
					{
						XmlElement node = (XmlElement)( effectiveNodes.Current );

						// Data stored exist
						if( node.HasChildNodes )
						{
							XmlElement childNode = node.ChildNodes[ 0 ] as XmlElement;

							// When data stored is a hash table
							if( childNode != null )
							{
								Hashtable nodeTable = new Hashtable();

								foreach( XmlElement childRctNode in node )
								{
									foreach( string filter in filterString )
									{
										if( filter.Equals( childRctNode.Name ) )
										{
											nodeTable.Add( childRctNode.Name, childRctNode.InnerText );
											break;
										}
									}
								}
								hashTable.Add( node.Name, nodeTable );

							}

							// When  data stored is a string
							else
							{
								hashTable.Add( node.Name, node.InnerText );
							}
						}
							// Data stored not exist
						else
						{
							hashTable.Add( node.Name, node.InnerText );
						}

					}
				}
			}
			catch( Exception )
			{
				// Parse Error
				return EDMResponseCode.Error;
			}
			finally
			{
			    xmlReader.Close();
			}
			// Parsing Success
			return EDMResponseCode.Succeed;
		}

		/// <summary>
		/// Retrieve file and make retrieved data to hash table
		/// </summary>
		/// <param name="hashTable">place to store</param>
		/// <param name="hashKey">retrieving filter key</param>
		/// <returns>Getting data result</returns>
		public EDMResponseCode Retrieve( Hashtable hashTable, string hashKey )
		{
			// Error check
			if( hashTable == null )
			{
				return EDMResponseCode.Error;
			}
			if( mFileExists == false )
			{
				return EDMResponseCode.FileNotExists;
			}
			bool nodeExists = false;

			// Error check Complete. start retrieving.
			XmlTextReader xmlReader = new XmlTextReader( mFileName );
			xmlReader.WhitespaceHandling = WhitespaceHandling.All;

			try
			{
				mXmlDoc.Load( xmlReader );

				XmlNode root = mXmlDoc.DocumentElement;
				IEnumerator effectiveNodes = root.GetEnumerator();

				while( effectiveNodes.MoveNext() )
				{
					XmlElement node = (XmlElement)( effectiveNodes.Current );

					// Elements before the match are still cast, so a non-element there also yields
					// Error. Only the first element with this name is returned.
					if( node.Name.Equals( hashKey ) )
					{
						if( node.HasChildNodes )
						{
							XmlElement childNode = node.ChildNodes[ 0 ] as XmlElement;

							if( childNode != null )
							{
								Hashtable nodeTable = new Hashtable();

								foreach( XmlElement childRctNode in node )
								{
									nodeTable.Add( childRctNode.Name, childRctNode.InnerText );
								}
								hashTable.Add( node.Name, nodeTable );

							}
							else
							{
								hashTable.Add( node.Name, node.InnerText );

							}
						}
						else
						{
							hashTable.Add( node.Name, node.InnerText );
						}
						nodeExists = true;
						break;
					}
				}

				// If no data exist in file...
				if( !nodeExists )
				{
					return EDMResponseCode.RecordNotExists;
				}
					// If data exist...
				else
				{
					// return successed
					return EDMResponseCode.Succeed;
				}
			}
			catch( Exception )
			{
				// Parse Error
				return EDMResponseCode.Error;
			}
			finally
			{
				xmlReader.Close();
			}
		}

		/// <summary>
		/// User-input Function
		/// </summary>
		/// <param name="inputMode">Edit / Write / Delete / DeleteAll</param>
		/// <param name="hashKey">2 parameter overload hash-table key</param>
		/// <param name="hashValue">2 parameter overload hash-table value</param>
		/// <returns>User-input result</returns>
		public EDMResponseCode Input( EDMInputMode inputMode, string hashKey, object hashValue )
		{
			EDMResponseCode responseCode = EDMResponseCode.Succeed;

			switch( inputMode )
			{
				case EDMInputMode.Edit:
					responseCode = Edit( hashKey, hashValue );
					break;

				case EDMInputMode.Write:
					responseCode = Write( hashKey, hashValue );
					break;

				case EDMInputMode.Delete:
					responseCode = Delete( hashKey, hashValue );
					break;

				case EDMInputMode.DeleteAll:
					responseCode = DeleteAll();
					break;

				// An unknown mode does nothing and reports Succeed.
				default:
					break;
			}

			return responseCode;
		}

		/// <summary>
		/// User-input Function
		/// </summary>
		/// <param name="inputMode">Edit / Write / Delete / DeleteAll</param>
		/// <param name="hashTable">1 parameter overload hash-table </param>
		/// <returns>User-input result</returns>
		public EDMResponseCode Input( EDMInputMode inputMode, Hashtable hashTable )
		{
			EDMResponseCode responseCode = EDMResponseCode.Succeed;

			switch( inputMode )
			{
				case EDMInputMode.Edit:
					responseCode = Edit( hashTable );
					break;

				case EDMInputMode.Write:
					responseCode = Write( hashTable );
					break;

				case EDMInputMode.Delete:
					responseCode = Delete( hashTable );
					break;

				case EDMInputMode.DeleteAll:
					responseCode = DeleteAll();
					break;

				default:
					break;
			}

			return responseCode;
		}
		#endregion


		#region Private Method
		private EDMResponseCode Edit( string _hashKey, object _hashValue )
		{
			if( mFileExists == false )
			{
				// File not exists. it is an error.
				return EDMResponseCode.FileNotExists;
			}

			XmlTextReader xmlReader = new XmlTextReader( mFileName );
			xmlReader.WhitespaceHandling = WhitespaceHandling.All;

			try
			{
				mXmlDoc.Load( xmlReader );

				// Only a direct child of Root with this name is edited, the first one if several.
				XmlNode targetNode = FindTopLevelNode( _hashKey );

				if( targetNode == null )
				{
					xmlReader.Close();

					// related data value was not exist
					return EDMResponseCode.RecordNotExists;
				}

				Hashtable _hashTable = _hashValue as Hashtable;

				if(_hashTable != null)
				{
					// Only existing child elements with matching names are updated. Keys with no
					// such child are ignored, and no elements are added.
					foreach( DictionaryEntry item in _hashTable )
					{
						for( int i = 0; i < targetNode.ChildNodes.Count; i++ )
						{
							if( targetNode.ChildNodes[ i ].Name.Equals( item.Key.ToString() ) )
							{
								targetNode.ChildNodes[ i ].InnerText = item.Value.ToString();
							}
						}
					}
				}
				else
				{
					targetNode.InnerText = _hashValue.ToString();
				}

				// The reader still holds the file open, so it must be closed before Save.
				xmlReader.Close();

				mXmlDoc.Save( mFileName );
			}
			catch( Exception )
			{
				// if any exception occurs, Error return.
				return EDMResponseCode.Error;
			}
			finally
			{
				// The reader is closed on every exit.
				xmlReader.Close();
			}
			return EDMResponseCode.Succeed;
		}

		private EDMResponseCode Edit( Hashtable _hashTable )
		{
			if( mFileExists == false )
			{
				// File not exists. it is an error.
				return EDMResponseCode.FileNotExists;
			}

			XmlTextReader xmlReader = new XmlTextReader( mFileName );
			xmlReader.WhitespaceHandling = WhitespaceHandling.All;

			try
			{
				mXmlDoc.Load( xmlReader );

				foreach( DictionaryEntry item in _hashTable )
				{
					XmlNode targetNode = FindTopLevelNode( item.Key.ToString() );

					// Keys not found are skipped, and the call still reports Succeed.
					if( targetNode == null )
					{
						// related data value was not exist
						continue;
					}

					Hashtable childTable = item.Value as Hashtable;

					if(childTable != null)
					{
						foreach( DictionaryEntry child in childTable )
						{
							for( int i = 0; i < targetNode.ChildNodes.Count; i++ )
							{
								if( targetNode.ChildNodes[ i ].Name.Equals( child.Key.ToString() ) )
								{
									targetNode.ChildNodes[ i ].InnerText = child.Value.ToString();
								}
							}
						}
					}
					else
					{
						targetNode.InnerText = item.Value.ToString();
					}
				}

				xmlReader.Close();

				mXmlDoc.Save( mFileName );
			}
			catch( Exception )
			{
				// if any exception occurs, Error return.
				return EDMResponseCode.Error;
			}
			finally
			{
				xmlReader.Close();
			}
			return EDMResponseCode.Succeed;
		}

		/// <summary>
		/// The key must not already exist under Root. Write always appends, and a duplicate name
		/// makes the all-data Retrieve return Error. Keys must be valid XML element names; "1st",
		/// for example, makes CreateElement throw and Error is returned.
		/// </summary>
		private EDMResponseCode Write( string _hashKey, object _hashValue )
		{
			EDMResponseCode responseCode = EDMResponseCode.Succeed;

			try
			{
				if( mFileExists == false )
				{
					// A missing file is created first, and the result of creating it becomes the
					// return value.
					responseCode = CreateNewXMLFile();

					XmlNode root = mXmlDoc.DocumentElement;

					XmlElement newNode = GenerateNewXMLElement( _hashKey, _hashValue );

					root.AppendChild( newNode );
					mXmlDoc.Save( mFileName );
				}
				else
				{
					mXmlDoc.Load( mFileName );

					XmlElement newNode = GenerateNewXMLElement( _hashKey, _hashValue );

					// Appends after the last child. On an empty Root, LastChild is null and
					// InsertAfter inserts at the start, which is the same place.
					mXmlDoc.DocumentElement.InsertAfter( newNode, mXmlDoc.DocumentElement.LastChild );
					mXmlDoc.Save( mFileName );
				}
			}
			catch( Exception )
			{
				// if any exception occurs, Error return.
				return EDMResponseCode.Error;
			}
			return responseCode;
		}

		private EDMResponseCode Write( Hashtable _hashTable )
		{
			EDMResponseCode responseCode = EDMResponseCode.Succeed;

			try
			{
				if( mFileExists == false )
				{
					responseCode = CreateNewXMLFile();

					XmlNode root = mXmlDoc.DocumentElement;

					foreach( DictionaryEntry item in _hashTable )
					{
						XmlElement newNode = GenerateNewXMLElement( item.Key.ToString(), item.Value );

						root.AppendChild( newNode );
					}

					mXmlDoc.Save( mFileName );
				}
				else
				{
					mXmlDoc.Load( mFileName );

					foreach( DictionaryEntry item in _hashTable )
					{
						XmlElement newNode = GenerateNewXMLElement( item.Key.ToString(), item.Value );

						mXmlDoc.DocumentElement.InsertAfter( newNode, mXmlDoc.DocumentElement.LastChild );
					}
					mXmlDoc.Save( mFileName );
				}
			}
			catch( Exception )
			{
				// if any exception occurs, Error return.
				return EDMResponseCode.Error;
			}
			return responseCode;
		}

		private EDMResponseCode Delete( string hashKey, object hashValue )
		{
			if( mFileExists == false )
			{
				// File not exists. it is an error.
				return EDMResponseCode.FileNotExists;
			}

			try
			{
				mXmlDoc.Load( mFileName );

				XmlNodeList nodeList = mXmlDoc.GetElementsByTagName( hashKey );

				if( nodeList.Count == 0 )
				{
					// related data value was not exist
					return EDMResponseCode.RecordNotExists;
				}

				XmlNode root = mXmlDoc.DocumentElement;

				// RemoveChild only accepts a direct child of Root. A nested first match throws,
				// and Error is returned.
				root.RemoveChild( nodeList[ 0 ] );

				mXmlDoc.Save( mFileName );
			}
			catch( Exception )
			{
				// if any exception occurs, Error return.
				return EDMResponseCode.Error;
			}

			return EDMResponseCode.Succeed;
		}

		private EDMResponseCode Delete( Hashtable _hashTable )
		{
			if( mFileExists == false )
			{
				// File not exists. it is an error.
				return EDMResponseCode.FileNotExists;
			}

			try
			{
				mXmlDoc.Load( mFileName );

				XmlNode root = mXmlDoc.DocumentElement;

				foreach( DictionaryEntry item in _hashTable )
				{
					XmlNodeList nodeList = mXmlDoc.GetElementsByTagName( item.Key.ToString() );

					if( nodeList.Count == 0 )
					{
						// related data value was not exist
						continue;
					}

					// Removals are saved only after the loop, so one failure leaves the file
					// unchanged.
					root.RemoveChild( nodeList[ 0 ] );
				}
				mXmlDoc.Save( mFileName );
			}
			catch( Exception )
			{
				// if any exception occurs, Error return.
				return EDMResponseCode.Error;
			}

			return EDMResponseCode.Succeed;
		}
		private EDMResponseCode DeleteAll()
		{
			if( mFileExists == false )
			{
				// File not exists. it is an error.
				return EDMResponseCode.FileNotExists;
			}

			try
			{
				File.Delete( mFileName );
				// The next Write creates a fresh file.
				mFileExists = false;
			}
			catch( Exception )
			{
				// if any exception occurs, Error return.
				return EDMResponseCode.Error;
			}

			return EDMResponseCode.Succeed;
		}

		private EDMResponseCode CreateNewXMLFile()
		{
			try
			{
				XmlTextWriter textWriter = new XmlTextWriter( mFileName, System.Text.Encoding.UTF8 );

				textWriter.Formatting = Formatting.Indented;

				textWriter.WriteProcessingInstruction( "xml", "version='1.0' encoding='UTF-8'" );

				textWriter.WriteStartElement( "Root" );

				// Close completes the open Root element, leaving a declaration and an empty Root
				// that Load can parse.
				textWriter.Close();

				// Reloading makes the new Root the DocumentElement that Write appends to.
				mXmlDoc.Load( mFileName );

				mFileExists = true;
			}
			catch( Exception )
			{
				return EDMResponseCode.Error;
			}
			return EDMResponseCode.Succeed;
		}

		private XmlElement GenerateNewXMLElement( string _hashKey, object _hashValue )
		{
			XmlElement newNode = mXmlDoc.CreateElement( _hashKey );

			Hashtable hashtable = _hashValue as Hashtable;

			// Only one level is expanded. A Hashtable becomes one child per entry, in Hashtable
			// enumeration order, while any other value, nested tables included, is stored as its
			// ToString text. A null value throws, and the caller returns Error.
			if(hashtable != null)
			{
				foreach( DictionaryEntry item in hashtable)
				{
					XmlElement subNode = mXmlDoc.CreateElement( item.Key.ToString() );

					subNode.InnerText = item.Value.ToString();

					newNode.AppendChild( subNode );
				}
			}
			else
			{
				newNode.InnerText = _hashValue.ToString();
			}
			return newNode;
		}

		private XmlNode FindTopLevelNode( string name )
		{
			foreach( XmlNode node in mXmlDoc.DocumentElement.ChildNodes )
			{
				if( node.NodeType == XmlNodeType.Element && node.Name.Equals( name ) )
				{
					return node;
				}
			}
			return null;
		}
		#endregion

		#region Private Variable
		private string mFileName;
		private XmlDocument mXmlDoc;

		private bool mFileExists;
		#endregion

	}
	
	/// <summary>
	/// Input mode
	/// </summary>
	public enum EDMInputMode : int
	{
		Edit = 0,
		Write,
		Delete,
		DeleteAll
	}
	
	/// <summary>
	/// Response code
	/// </summary>
	public enum EDMResponseCode : int
	{
		/// <summary>
		/// Error is zero, so the default value of this type reads as Error.
		/// </summary>
		Error = 0,
		Succeed,
		FileExists,
		FileNotExists,
		RecordNotExists
	}
}

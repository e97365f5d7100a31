using System;
using System.Xml;
using System.Xml.XPath;
using System.IO;
using System.Collections;
using System.Text;

namespace VMA
{
	/// <summary>
	/// Encapsulate with XML API, parse and manipulate XML 
	/// </summary>
	public class DataManager
	{
		private string mFileName;
		private System.Xml.XmlDocument mXmlDoc;
		private bool mFileExists;

		/// <summary>
		/// Passing this empty array to Retrieve selects every value, without filtering.
		/// </summary>
		public static readonly string[] AllFilter = new string[]{};

		/// <summary>
		/// Instance initialization
		/// </summary>
		public DataManager()
		{
			// Create XML document object
			mXmlDoc = new System.Xml.XmlDocument();
			// With no resolver, loading never fetches external DTDs or entities named by the file.
			mXmlDoc.XmlResolver = null;
		}

		/// <summary>
		/// Drops the document reference when the object is finalized; it holds no handle that needs
		/// closing.
		/// </summary>
		~DataManager()
		{
			mXmlDoc = null;
		}

		#region Startup
		/// <summary>
		/// Start work
		/// </summary>
		/// <param name="_fileName">XML file name</param>
		/// <returns>EDMResponseCode</returns>
		public EDMResponseCode Startup(string _fileName)
		{
			// Check if the file exists
			mFileName = _fileName;
			// Startup only records whether the file exists; it never loads it. Each later call
			// reloads the file from disk.
			if(System.IO.File.Exists(mFileName) == false)
			{
				mFileExists = false;

				return EDMResponseCode.FileNotExists;
			}

			mFileExists = true;
			
			return EDMResponseCode.FileExists;
		}
		#endregion

		#region Retrieve
		/// <summary>
		/// Retrieve data
		/// </summary>
		/// <param name="_hashTable">Return the hashtable results</param>
		/// <param name="_filterString">Filter string</param>
		/// <returns>EDMResponseCode</returns>
		public EDMResponseCode Retrieve(Hashtable _hashTable, string[] _filterString)
		{
			// Retrieve never creates the file; only Write does.
			if(mFileExists==false) return EDMResponseCode.FileNotExists;
			
			// Initializing document stream			
			System.Xml.XmlTextReader mXmlReader = new System.Xml.XmlTextReader(this.mFileName);
			// All whitespace is kept, so indentation between elements becomes child nodes of the
			// document.
			mXmlReader.WhitespaceHandling = System.Xml.WhitespaceHandling.All;
			mXmlReader.XmlResolver = null;
			
			try
			{
				// Load file stream
				mXmlDoc.Load(mXmlReader);
				
				// Get the root node
				System.Xml.XmlNode mNode = mXmlDoc.DocumentElement;
				
				// Enumerator node list
				System.Collections.IEnumerator mEnumerator = mNode.GetEnumerator();
				
				// A null or empty filter, including AllFilter, returns every child value of every
				// entry.
				if(_filterString==null || _filterString.Length == 0)
				{
					while(mEnumerator.MoveNext())
					{
						System.Xml.XmlElement mNodeItem = (System.Xml.XmlElement)mEnumerator.Current;
						
						// If the node has child nodes, then use a hashtable to store the name and value
						if(mNodeItem.HasChildNodes)
						{
							// Only the first child decides the shape: if it is an element the
							// entry is read as a group, otherwise as plain text. For example,
							// <Size><W>3</W></Size> gives a nested table {W: "3"}, while
							// <Name>abc</Name> gives the string "abc".
							System.Xml.XmlElement mChildNode = mNodeItem.ChildNodes[0] as System.Xml.XmlElement;
							if(mChildNode != null)
							{
								System.Collections.Hashtable childHashTable = new System.Collections.Hashtable();
						
								// Every child is cast to XmlElement, so a group with text or
								// comments between its elements throws and the method returns
								// Error.
								foreach(System.Xml.XmlElement mChildNodeItem in mNodeItem)
								{
									// Hashtable.Add throws on a duplicate key, so two children
									// with the same name make the whole call return Error.
									childHashTable.Add(mChildNodeItem.Name, mChildNodeItem.InnerText);                       
								}
							
								// Duplicate entry names under the root also throw here; the
								// caller's table keeps whatever was added before the failure.
								_hashTable.Add(mNodeItem.Name,childHashTable);
							}
							else
							{
								_hashTable.Add(mNodeItem.Name,mNodeItem.InnerText);
							}
						}
						else
						{
							_hashTable.Add(mNodeItem.Name,mNodeItem.InnerText);
						}
					}
				}
				else
				{
					while(mEnumerator.MoveNext())
					{
						System.Xml.XmlElement mNodeItem = (System.Xml.XmlElement)mEnumerator.Current;
						
						// If the node has child nodes, then use a hashtable to store the name and value
						if(mNodeItem.HasChildNodes)
						{
							System.Xml.XmlElement mChildNode = mNodeItem.ChildNodes[0] as System.Xml.XmlElement;
							if(mChildNode != null)
							{
								System.Collections.Hashtable childHashTable = new System.Collections.Hashtable();
						
								foreach(System.Xml.XmlElement mChildNodeItem in mNodeItem)
								{
									// The filter applies only to values inside groups; plain-text
									// entries are always returned in full.
									foreach(string _filterStringItem in _filterString)
									{
										if(_filterStringItem.Equals(mChildNodeItem.Name))
										{
											childHashTable.Add(mChildNodeItem.Name, mChildNodeItem.InnerText);
											break;
										}
									}
								}
						
								// A group is added even when no child matched the filter, so it
								// may be an empty table.
								_hashTable.Add(mNodeItem.Name,childHashTable);
							}
							else
							{
								_hashTable.Add(mNodeItem.Name,mNodeItem.InnerText);
							}
						}
						else
						{
							_hashTable.Add(mNodeItem.Name,mNodeItem.InnerText);
						}
					}

				}
			}
			catch(System.Exception ex)
			{
				ex = null;

				return EDMResponseCode.Error;
			}
			finally
			{
				// Close document stream
				mXmlReader.Close();
			}
			
			return EDMResponseCode.Succeed;
		}
		
		/// <summary>
		/// Retrieve data
		/// </summary>
		/// <param name="_hashTable">Return the hashtable results</param>
		/// <param name="_hashKey">Hashtable key</param>
		/// <returns>EDMResponseCode</returns>
		public EDMResponseCode Retrieve(Hashtable _hashTable, string _hashKey)
		{
			if(mFileExists==false) 
			{
				return EDMResponseCode.FileNotExists;
			}
			
			bool keyExists = false;

			// Initializing document stream			
			System.Xml.XmlTextReader mXmlReader = new System.Xml.XmlTextReader(this.mFileName);
			mXmlReader.WhitespaceHandling = System.Xml.WhitespaceHandling.All;
			mXmlReader.XmlResolver = null;
			
			try
			{
				// Load file stream
				mXmlDoc.Load(mXmlReader);
				
				// Get the root node
				System.Xml.XmlNode mNode = mXmlDoc.DocumentElement;
				
				// Enumerator node list
				System.Collections.IEnumerator mEnumerator = mNode.GetEnumerator();
				
				while(mEnumerator.MoveNext())
				{
					System.Xml.XmlElement mNodeItem = (System.Xml.XmlElement)mEnumerator.Current;
						
					// If the node has child nodes, then use a hashtable to store the name and value
					if(mNodeItem.Name.Equals(_hashKey))
					{
						if(mNodeItem.HasChildNodes)
						{
							System.Xml.XmlElement mChildNode = mNodeItem.ChildNodes[0] as System.Xml.XmlElement;
							if(mChildNode != null)
							{
								System.Collections.Hashtable childHashTable = new System.Collections.Hashtable();
							
								foreach(System.Xml.XmlElement mChildNodeItem in mNodeItem)
								{
									childHashTable.Add(mChildNodeItem.Name, mChildNodeItem.InnerText);                       
								}
								
								_hashTable.Add(mNodeItem.Name,childHashTable);
							}
							else
							{
								_hashTable.Add(mNodeItem.Name,mNodeItem.InnerText);
							}
						}
						else
						{
							_hashTable.Add(mNodeItem.Name,mNodeItem.InnerText);
						}
						
						keyExists = true;
						break;
					}
				}				
			
				// No entry under the root had this exact name.
				if(keyExists==false)
				{
					return EDMResponseCode.RecordNotExists;
				}
			}
			catch(System.Exception ex)
			{
				ex = null;

				return EDMResponseCode.Error;
			}
			finally
			{
				// Close document stream
				mXmlReader.Close();
			}
			
			return EDMResponseCode.Succeed;
		}
		#endregion

		#region Input
		/// <summary>
		/// Input data
		/// </summary>
		/// <param name="_inputMode">Input mode</param>
		/// <param name="_hashKey">Hashtable key</param>
		/// <param name="_hashValue">Hashtable value</param>
		/// <returns>EDMResponseCode</returns>
		public EDMResponseCode Input(EDMInputMode _inputMode, string _hashKey, object _hashValue)
		{
			// A mode outside the enum falls through the switch and returns Succeed without
			// touching the file.
			EDMResponseCode res = EDMResponseCode.Succeed;
			
			switch(_inputMode)
			{
				case EDMInputMode.Edit:
					res = Edit(_hashKey, _hashValue);
					break;
				case EDMInputMode.Write:
					res = Write(_hashKey, _hashValue);
					break;
				case EDMInputMode.Delete:
					res = Delete(_hashKey, _hashValue);
					break;
				case EDMInputMode.DeleteAll:
					res = DeleteAll();
					break;
			}
			
			return res;
		}
		
		/// <summary>
		/// Input data
		/// </summary>
		/// <param name="_inputMode">Input mode</param>
		/// <param name="_hashTable">Hashtable instance to input</param>
		/// <returns>EDMResponseCode</returns>
		public EDMResponseCode Input(EDMInputMode _inputMode, Hashtable _hashTable)
		{
			EDMResponseCode res = EDMResponseCode.Succeed;
			
			switch(_inputMode)
			{
				case EDMInputMode.Edit:
					res = Edit(_hashTable);
					break;
				case EDMInputMode.Write:
					res = Write(_hashTable);
					break;
				case EDMInputMode.Delete:
					res = Delete(_hashTable);
					break;
				case EDMInputMode.DeleteAll:
					res = DeleteAll();
					break;
			}
			
			return res;
		}
		#endregion

		#region Edit
		/// <summary>
		/// Edit data
		/// </summary>
		/// <param name="_hashKey">Hashtable key</param>
		/// <param name="_hashValue">Hashtable value</param>
		/// <returns>EDMResponseCode</returns>
		private EDMResponseCode Edit(string _hashKey, object _hashValue)
		{
			if(mFileExists==false) return EDMResponseCode.FileNotExists;
			
			// Initializing document stream			
			System.Xml.XmlTextReader mXmlReader = new System.Xml.XmlTextReader(this.mFileName);
			mXmlReader.WhitespaceHandling = System.Xml.WhitespaceHandling.All;
			mXmlReader.XmlResolver = null;

			try
			{
				// Load file stream
				mXmlDoc.Load(mXmlReader);
				
				// GetElementsByTagName searches the whole tree, not only the root's children, so a
				// value inside a group with this name can match; only the first match in document
				// order is edited.
				System.Xml.XmlNodeList nodeList = mXmlDoc.GetElementsByTagName(_hashKey);
				
				if(nodeList.Count == 0)
				{
					mXmlReader.Close();
					return EDMResponseCode.RecordNotExists;
				}
				
				System.Collections.Hashtable hashTable = _hashValue as System.Collections.Hashtable;
				if(hashTable!=null)
				{					
					foreach(DictionaryEntry copartner in hashTable)
					{
						// Every child with the matching name is updated, not only the first. Keys
						// in the table with no matching child are ignored rather than added.
						for(int i=0; i<nodeList[0].ChildNodes.Count; i++)
						{
							if(nodeList[0].ChildNodes[i].Name.Equals(copartner.Key.ToString()))
							{
								nodeList[0].ChildNodes[i].InnerText = copartner.Value.ToString();
							}
						}   
					}
				}
				else
				{
					// Setting InnerText replaces any existing child elements with a single text
					// node.
					nodeList[0].InnerText = _hashValue.ToString();
				}

				// Close document stream, then write the edited document back to the file
				mXmlReader.Close();
				mXmlDoc.Save(mFileName);
			}
			catch(System.Exception ex)
			{
				ex = null;

				return EDMResponseCode.Error;
			}
			finally
			{
				// Close document stream
				mXmlReader.Close();
			}

			return EDMResponseCode.Succeed;
		}
		
		/// <summary>
		/// Edit data
		/// </summary>
		/// <param name="_hashTable">Hashtable object</param>
		/// <returns>EDMResponseCode</returns>
		private EDMResponseCode Edit(Hashtable _hashTable)
		{
			if(mFileExists==false) return EDMResponseCode.FileNotExists;
			
			// Initializing document stream			
			System.Xml.XmlTextReader mXmlReader = new System.Xml.XmlTextReader(this.mFileName);
			mXmlReader.WhitespaceHandling = System.Xml.WhitespaceHandling.All;
			mXmlReader.XmlResolver = null;

			try
			{
				// Load file stream
				mXmlDoc.Load(mXmlReader);
				
				foreach(DictionaryEntry outterLoop in _hashTable)
				{
					// Each key is looked up across the whole document, as in the single-key Edit.
					System.Xml.XmlNodeList nodeList = mXmlDoc.GetElementsByTagName(outterLoop.Key.ToString());

					// Keys with no matching element are skipped silently, so the result is still
					// Succeed.
					if(nodeList.Count != 0)
					{
						System.Collections.Hashtable hashTable = outterLoop.Value as System.Collections.Hashtable;
						if(hashTable!=null)
						{					
							foreach(DictionaryEntry innerLoop in hashTable)
							{
								for(int i=0; i<nodeList[0].ChildNodes.Count; i++)
								{
									if(nodeList[0].ChildNodes[i].Name.Equals(innerLoop.Key.ToString()))
									{
										nodeList[0].ChildNodes[i].InnerText = innerLoop.Value.ToString();
									}
								}   
							}
						}
						else
						{
							nodeList[0].InnerText = outterLoop.Value.ToString();
						}
					}
				}

				// Close document stream, then write the edited document back to the file
				mXmlReader.Close();
				mXmlDoc.Save(mFileName);
			}
			catch(System.Exception ex)
			{
				ex = null;

				return EDMResponseCode.Error;
			}
			finally
			{
				// Close document stream
				mXmlReader.Close();
			}

			return EDMResponseCode.Succeed;
		}
		
		#endregion
		
		#region Write
		/// <summary>
		/// Write data
		/// </summary>
		/// <param name="_hashKey">Hashtable key</param>
		/// <param name="_hashValue">Hashtable value</param>
		/// <returns>EDMResponseCode</returns>
		private EDMResponseCode Write(string _hashKey, object _hashValue)
		{
			EDMResponseCode res = EDMResponseCode.Succeed;
			
			try
			{
				if(mFileExists==false)
				{
					// The new file is loaded into mXmlDoc, so DocumentElement below is the fresh
					// Root element. If creation fails, res holds Error, and the null root then
					// throws into the catch.
					res = CreateNewXMLFile();
					
					// Generate new XML node
					System.Xml.XmlNode mNode = mXmlDoc.DocumentElement;
					
					System.Xml.XmlElement mNewXMLElement = GenerateNewXMLElement(_hashKey, _hashValue);
					
					mNode.AppendChild(mNewXMLElement);
					mXmlDoc.Save(mFileName);
				}
				else
				{
					// Load XML file
					mXmlDoc.Load(mFileName);
					
					// Generate new XML node
					System.Xml.XmlElement mNewXMLElement = GenerateNewXMLElement(_hashKey, _hashValue);	
				
					// Insert a new node after last element
					mXmlDoc.DocumentElement.InsertAfter(mNewXMLElement, mXmlDoc.DocumentElement.LastChild);
					// Write never checks for an existing entry of the same name, so repeated
					// writes add duplicates.
					mXmlDoc.Save(mFileName);
				}

			}
			catch(System.Exception ex)
			{
				ex = null;

				return EDMResponseCode.Error;
			}
			
			// Returns the result of CreateNewXMLFile when the file had to be created, otherwise
			// Succeed.
			return res;
		}
		
		/// <summary>
		/// Write data
		/// </summary>
		/// <param name="_hashTable">Hashtable object</param>
		/// <returns>EDMResponseCode</returns>
		private EDMResponseCode Write(Hashtable _hashTable)
		{
			EDMResponseCode res = EDMResponseCode.Succeed;
			
			try
			{
				if(mFileExists==false)
				{
					res = CreateNewXMLFile();
					
					// Generate new XML node
					System.Xml.XmlNode mNode = mXmlDoc.DocumentElement;
					
					// Hashtable order is not defined, so the order of the new entries in the file
					// does not follow insertion order.
					foreach(DictionaryEntry copartner in _hashTable)
					{
						System.Xml.XmlElement mNewXMLElement = GenerateNewXMLElement(copartner.Key.ToString(), copartner.Value);

						mNode.AppendChild(mNewXMLElement);
					}
					
					mXmlDoc.Save(mFileName);
				}
				else
				{
					// Load XML file
					mXmlDoc.Load(mFileName);
					
					foreach(DictionaryEntry copartner in _hashTable)
					{
						// Generate new XML node
						System.Xml.XmlElement mNewXMLElement = GenerateNewXMLElement(copartner.Key.ToString(), copartner.Value);	
				
						// Insert a new node after last element
						mXmlDoc.DocumentElement.InsertAfter(mNewXMLElement, mXmlDoc.DocumentElement.LastChild);
					}
					
					mXmlDoc.Save(mFileName);
				}

			}
			catch(System.Exception ex)
			{
				ex = null;

				return EDMResponseCode.Error;
			}
			
			return res;
		}
		#endregion

		#region Delete
		/// <summary>
		/// Delete data
		/// </summary>
		/// <param name="_hashKey">Hashtable key</param>
		/// <param name="_hashValue">Hashtable value</param>
		/// <returns>EDMResponseCode</returns>
		private EDMResponseCode Delete(string _hashKey, object _hashValue)
		{
			if(mFileExists==false) return EDMResponseCode.FileNotExists;

			try
			{			
				mXmlDoc.Load(mFileName);
				
				System.Xml.XmlNodeList nodeList = mXmlDoc.GetElementsByTagName(_hashKey);
				if(nodeList.Count == 0)
				{
					return EDMResponseCode.RecordNotExists;
				}
				
				System.Xml.XmlNode mNode = mXmlDoc.DocumentElement;
				
				// RemoveChild on the root throws if the first match is nested inside a group, and
				// that reaches the catch as Error.
				mNode.RemoveChild(nodeList[0]);
				mXmlDoc.Save(mFileName);	
			}
			catch(System.Exception ex)
			{
				ex = null;

				return EDMResponseCode.Error;
			}

			return EDMResponseCode.Succeed;
		}
		
		/// <summary>
		/// Delete data
		/// </summary>
		/// <param name="_hashTable">Hashtable object</param>
		/// <returns>EDMResponseCode</returns>
		private EDMResponseCode Delete(Hashtable _hashTable)
		{
			if(mFileExists==false) return EDMResponseCode.FileNotExists;

			try
			{			
				mXmlDoc.Load(mFileName);
				
				System.Xml.XmlNode mNode = mXmlDoc.DocumentElement;
				
				foreach(DictionaryEntry copartner in _hashTable)
				{
					System.Xml.XmlNodeList nodeList = mXmlDoc.GetElementsByTagName(copartner.Key.ToString());
					if(nodeList.Count != 0)
					{
						// Only the first match per key is removed; a nested match throws and stops
						// the loop before the save, so no removals are written.
						mNode.RemoveChild(nodeList[0]);
					}
				}

				mXmlDoc.Save(mFileName);	
			}
			catch(System.Exception ex)
			{
				ex = null;

				return EDMResponseCode.Error;
			}

			return EDMResponseCode.Succeed;
		}
		
		/// <summary>
		/// Delete all data
		/// </summary>
		/// <returns>EDMResponseCode</returns>
		private EDMResponseCode DeleteAll()
		{
			if(mFileExists==false) return EDMResponseCode.FileNotExists;
			
			try
			{			
				// The whole file is removed, and a following Write recreates it with an empty
				// Root.
				System.IO.File.Delete(mFileName);

				// Cleared only after a successful delete, so later reads report FileNotExists.
				mFileExists = false;
			}
			catch(System.Exception ex)
			{
				ex=null;
				
				return EDMResponseCode.Error;
			}
			
			return EDMResponseCode.Succeed;
		}
		#endregion

		#region CreateNewXMLFile
		/// <summary>
		/// Create new XML file with root node
		/// </summary>
		private EDMResponseCode CreateNewXMLFile()
		{
			try
			{			
				// Create and initialize an XML file
				System.Xml.XmlTextWriter oXmlTextWriter = new System.Xml.XmlTextWriter(mFileName, System.Text.Encoding.UTF8);
							
				oXmlTextWriter.Formatting = System.Xml.Formatting.Indented;
								
				// File descriptor
				oXmlTextWriter.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
								
				// Root
				oXmlTextWriter.WriteStartElement("Root");
								
				// Close stream
				oXmlTextWriter.Close();
							
				// Load data file
				mXmlDoc.Load(mFileName);
				
				// Set only after the new file has been loaded back, so later calls read the
				// created document.
				mFileExists = true;
			}
			catch(System.Exception ex)
			{
				ex = null;

				return EDMResponseCode.Error;
			}
			
			return EDMResponseCode.Succeed;
		}
		#endregion
		
		#region GenerateNewXMLElement
		/// <summary>
		/// Generate new XML element
		/// </summary>
		/// <param name="_hashKey">Hashtable key</param>
		/// <param name="_hashValue">Hashtable value</param>
		/// <returns>XmlElement</returns>		
		private System.Xml.XmlElement GenerateNewXMLElement(string _hashKey, object _hashValue)
		{	
			// Create element with node name
			System.Xml.XmlElement mNewXMLElement = mXmlDoc.CreateElement(_hashKey);
								
			// Set node value
			System.Collections.Hashtable hashTable = _hashValue as System.Collections.Hashtable;
			// A Hashtable value becomes one child element per entry; any other value is stored
			// through ToString. A null value or a null entry value throws here.
			if(hashTable!=null)
			{
				System.Xml.XmlElement mNewXMLElement2;
				
				foreach(DictionaryEntry copartner in hashTable)
				{					
					// Keys become element names, so a key that is not a valid XML name makes
					// CreateElement throw.
					mNewXMLElement2 = mXmlDoc.CreateElement(copartner.Key.ToString());	
					
					mNewXMLElement2.InnerText = copartner.Value.ToString();
					
					mNewXMLElement.AppendChild(mNewXMLElement2);
				}
			}
			else
			{
				mNewXMLElement.InnerText = _hashValue.ToString();
			}
				
			return mNewXMLElement;
		}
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

/*
 * Stores string settings in an XML file that is read and rewritten through a DataSet. Two of those
 * settings are RSA keys saved as digit strings, and they are used to turn text into a string of
 * decimal digits and back. Text is taken as UTF-16 bytes and encrypted block by block, and each
 * output byte is written as three digits. Decryption reverses those steps with the other key. The
 * class also reads a network adapter's MAC address through WMI and provides two text-escaping
 * helpers.
 */
using System;
using System.Data;
using System.Text;
using System.IO;
using System.Management;
using System.Security.Cryptography;

namespace RenvaZo
{
	/// <summary>
	/// 安全模块
	/// </summary>
	public class anquan
	{
		#region 变量
			/// <summary>
			/// The directory that precedes /web.config in both RSA methods. With the parameterless
			/// constructor it stays null, and the path becomes just /web.config.
			/// </summary>
			private string _nowpath;
		#endregion

		#region 默认构造
			public anquan()
			{
			}

			public anquan(string nowpath)
			{
				_nowpath=nowpath;
			}

		#endregion

		#region RSA加密函数
			/// <summary>
			/// RSA加密 产生加密的字符
			/// </summary>
			/// <param name="thestring">要加密的原字符串</param>
			/// <returns>返回加密后的纯数字非汉字小写字符串</returns>
			public string hishoppass_creatENPASS(string thestring)
			{
				UnicodeEncoding ByteConvertert=new UnicodeEncoding();
				
				// The System_D setting holds key XML written as three digits per byte of its
				// UTF-16 text, and this line decodes it back to XML. If the setting is missing,
				// configget returns its not-found text, which contains no digits, so int.Parse
				// inside hishoppass_num2bytes throws FormatException.
				string PublicKey=ByteConvertert.GetString(hishoppass_num2bytes(configget("System_D",_nowpath+"/web.config")));
				
				CspParameters CspPara=new CspParameters();
				// The provider uses the machine key store rather than the current user's profile.
				// FromXmlString then loads the configured key into it.
				CspPara.Flags=CspProviderFlags.UseMachineKeyStore;
				RSACryptoServiceProvider RsaKey=new RSACryptoServiceProvider(CspPara);
				RsaKey.FromXmlString(PublicKey);

				
				// Plaintext is encrypted in 64-byte blocks with PKCS#1 v1.5 padding, which is what
				// the false argument selects. A block may be at most the modulus length minus 11
				// bytes, so 64 fits any key of 600 bits or more. Each block yields one ciphertext
				// block as long as the modulus. Example: 40 characters make 80 UTF-16 bytes, which
				// split into blocks of 64 and 16 bytes; with a 1024-bit key they give 256
				// ciphertext bytes.
				int BufferSize=64;
				byte[] Buffer=new byte[BufferSize];
				byte[] thestringbyte=hishoppass_string2byte(thestring);
				

				MemoryStream InputStream=new MemoryStream(thestringbyte);
				MemoryStream OutputStream=new MemoryStream();
			
				int readLen=0;

				while((readLen=InputStream.Read(Buffer,0,BufferSize))>0)
				{
					byte[] Temp=new byte[readLen];
					Array.Copy(Buffer,0,Temp,0,readLen);
					byte[] Encrypt=RsaKey.Encrypt(Temp,false);
					
					OutputStream.Write(Encrypt,0,Encrypt.Length);
				}

				byte[] ReturnValue=OutputStream.ToArray();
				OutputStream.Close();
				InputStream.Close();
				RsaKey.Clear();

				// Every ciphertext byte becomes three digits, so 256 bytes come back as a
				// 768-digit string.
				return hishoppass_bytes2num(ReturnValue);

			}
			/// <summary>
			/// RSA解密 DEcode
			/// </summary>
			/// <param name="thestring">传入加密好的纯数字非汉字小写的密码字符串</param>
			/// <returns>返回解密码，原字符串</returns>
			public string hishoppass_creatDNPASS(string thestring)
			{
				UnicodeEncoding ByteConvertert=new UnicodeEncoding();
				// The System_E setting uses the same three-digits-per-byte encoding of UTF-16 key
				// XML as System_D.
				string PrivateKey=ByteConvertert.GetString(hishoppass_num2bytes(configget("System_E",_nowpath+"/web.config")));
				CspParameters CspPara=new CspParameters();
				CspPara.Flags=CspProviderFlags.UseMachineKeyStore;
				RSACryptoServiceProvider RsaKey=new RSACryptoServiceProvider(CspPara);
				RsaKey.FromXmlString(PrivateKey);

				// Reads 128-byte blocks and decrypts each one on its own. These line up with the
				// encryption output only when the key modulus is 1024 bits. A shorter final block
				// is passed to Decrypt as it is.
				int BufferSize=128;
				byte[] Buffer=new byte[BufferSize];
				byte[] thestringbyte=hishoppass_num2bytes(thestring);
				

				MemoryStream InputStream=new MemoryStream(thestringbyte);
				MemoryStream OutputStream=new MemoryStream();
			
				int readLen=0;
				while((readLen=InputStream.Read(Buffer,0,BufferSize))>0)
				{
					byte[] Temp=new byte[readLen];
					Array.Copy(Buffer,0,Temp,0,readLen);
					byte[] Encrypt=RsaKey.Decrypt(Temp,false);
					
					OutputStream.Write(Encrypt,0,Encrypt.Length);
				}

				byte[] ReturnValue=OutputStream.ToArray();
				OutputStream.Close();
				InputStream.Close();

				// The decrypted blocks are joined and read as UTF-16, which undoes
				// hishoppass_string2byte.
				return ByteConvertert.GetString(ReturnValue);
			}

		#endregion

		#region 数字解密辅助函数
			/// <summary>
			/// 把数字转换成ASCII 都是 几位数的 所以用笨办法实现.将 123,123 转换为 (123>>1);(123>>2);
			/// </summary>
			/// <param name="strings">传入的转码源数字(也可以看做字符串)</param>
			/// <returns>返回转码后的字(节)数组</returns>
			public byte[] hishoppass_num2bytes(string strings)
			{
				string thenum="";//要合并的数字
				int transbyte=0;//存放byte数组
				// Three digits make one byte, so the array has Length/3 entries. One or two digits
				// left over at the end are collected but never stored. Example: "072101" gives
				// {72, 101}, and "0721" gives {72}.
				byte[] thetransbyte=new byte[strings.Length/3];//存放转换后的byte数组
				//每3个数字转换为一个byte
				for(int i=0;i<strings.Length;i++)
				{
					thenum+=strings[i].ToString();//把字符型数字转为字符串型数字
					if((i+1)%3==0)//是否整数百位，是则转换
					{
						// A group above 255 makes byte.Parse throw OverflowException. A non-digit
						// character makes int.Parse throw FormatException.
						thetransbyte[transbyte]=byte.Parse(int.Parse(thenum).ToString());//把合并的数字转换存放
						transbyte+=1;//下一个byte
						thenum="";//清空数字合并，开始下一个数字存放
					}
				}
				return  thetransbyte;
			}
			/// <summary>
			/// 把一个BYTE转换成数字
			/// </summary>
			/// <param name="mybyte">传入要转换的字(节)数组</param>
			/// <returns>返回转换后的字符串型数字</returns>
			public string hishoppass_bytes2num(byte[] mybyte)
			{
				string thenum="";
				for(int i=0;i<mybyte.Length;i++)
				{
					// The "000" format pads each byte to three digits. For example, {7, 255}
					// becomes "007255", and hishoppass_num2bytes turns that back into the same two
					// bytes.
					thenum+=mybyte[i].ToString("000");//把ASCII数字转换为3位数字
				}
				return  thenum;
			}
			/// <summary>
			/// 将字符串转换为字节
			/// </summary>
			/// <param name="strings">传入字符串</param>
			/// <returns>返回字符的字符数组</returns>
			private byte[] hishoppass_string2byte(string strings)
			{
				UnicodeEncoding ByteConvertert=new UnicodeEncoding();
				// Produces UTF-16 little-endian bytes, two per character, with no byte order mark.
				return ByteConvertert.GetBytes(strings);
			}
		#endregion

		#region 配置文件处理函数
			/// <summary>
			/// 转义筛选表达式中的单引号
			/// </summary>
			/// <param name="value">要放入筛选表达式的值</param>
			/// <returns>返回转义后的值</returns>
			private static string filtervalue(string value)
			{
				// Doubles single quotes so the key stays inside the quoted literal of the
				// DataTable.Select filter. A null key becomes an empty string.
				return value==null ? "" : value.Replace("'","''");
			}

			#region 取出密码文件数据到字符串中
			/// <summary>
						/// 根据文件完整路径及文件名取值
						/// </summary>
						/// <param name="key">配置文件中要检索的选项</param> 
						/// <param name="pathfilename">配置文件的完整路径,如果是XML文件指定到.CONFIG,如果是PASSWORD文件指定到 .DAT文件</param> 
						/// <returns>返回检索的值</returns>
						public string configget(string key,string pathfilename)
						{
							string thevalue;
							DataSet connfigdata=new DataSet();
							connfigdata.ReadXml(pathfilename);
							// ReadXml builds tables from the file's element structure, and the
							// settings must land in the second table. The filter matches a column
							// named key, and the value is read from column 1. If the key appears
							// more than once, the first matching row wins.
							DataRow[] rows=connfigdata.Tables[1].Select("key='"+filtervalue(key)+"'");
							if(rows.Length<=0)
							{
								// A missing key is reported by returning this fixed text as though
								// it were the value.
								thevalue="没有找到这个主键";
							}
							else
							{
								thevalue=rows[0][1].ToString();
							}			
							connfigdata.Dispose();
							return thevalue;
						}

			#endregion

			#region 修改XML配置文件的数据
						/// <summary>
						/// 根据文件完整路径及文件名增加
						/// </summary>
						/// <param name="key">要增加的主键</param> 
						/// <param name="values">增加的值</param> 
						/// <param name="pathfilename">配置文件的完整路径,如果是XML文件指定到.CONFIG,如果是PASSWORD文件指定到 .DAT文件</param> 
						/// <returns>返回执行结果 OK为增加成功 不是OK则是失败原因</returns>
						public string configadd(string key,string values,string pathfilename)
						{
							string thevalue="ok";
							DataSet connfigdata=new DataSet();
							// ReadXml sits outside the try, so a missing or unreadable file throws
							// from here instead of coming back as a message.
							connfigdata.ReadXml(pathfilename);
							DataRow row=connfigdata.Tables[1].NewRow();
							row[0]=key;
							row[1]=values;
							// The new row needs at least three columns; the third is set to 0.
							// Existing rows are not checked, so adding a key that is already
							// present leaves two rows, and configget keeps returning the first.
							row[2]=0;
							try
							{
								connfigdata.Tables[1].Rows.Add(row);
								connfigdata.WriteXml(pathfilename);
							}
							catch(Exception ex)
							{
								thevalue=ex.Message;
							}
							finally
							{
								connfigdata.Dispose();
							}
							return thevalue;
						}
			#endregion

			#region 根据文件完整路径及文件名修改
						/// <summary>
						/// 根据文件完整路径及文件名修改
						/// </summary>
						/// <param name="key">配置文件中要修改的主键</param> 
						/// <param name="newvalues">配置文件新的值</param> 
						/// <param name="pathfilename">配置文件的完整路径,如果是XML文件指定到.CONFIG,如果是PASSWORD文件指定到 .DAT文件</param> 
						/// <returns>返回执行结果 OK为修改成功 不是OK则是失败原因</returns>
						public string configset(string key,string newvalues,string pathfilename)
						{
							string thevalue="ok";
							DataSet connfigdata=new DataSet();
							connfigdata.ReadXml(pathfilename);
							DataRow[] editrow=connfigdata.Tables[1].Select("key='"+filtervalue(key)+"'");
							if(editrow.Length<=0)
							{
								// A missing key is added through configadd, which reads and writes
								// the file on its own. Its result is not passed on, and this path
								// returns ok.
								configadd(key,newvalues,pathfilename);
								return thevalue;
							}
							try
							{
								// Only the first matching row is changed, and then the whole
								// DataSet is written back over the same file.
								editrow[0][1]=newvalues;
								connfigdata.WriteXml(pathfilename);
								connfigdata.Dispose();
							}
							catch(Exception ex)
							{
								thevalue=ex.Message;
							}
							finally
							{
								connfigdata.Dispose();
							}
							return thevalue;
						}
			#endregion

			#region 根据文件完整路径及文件名删除
						/// <summary>
						/// 根据文件完整路径及文件名删除
						/// </summary>
						/// <param name="key">配置文件中要删除的主键</param>
						/// <param name="pathfilename">配置文件的完整路径,如果是XML文件指定到.CONFIG,如果是PASSWORD文件指定到 .DAT文件</param> 
						/// <returns>返回执行结果 OK为删除成功 不是OK则是失败原因</returns>
						public string configdel(string key,string pathfilename)
						{
							string thevalue="ok";
							DataSet connfigdata=new DataSet();
							connfigdata.ReadXml(pathfilename);
							DataRow[] editrow=connfigdata.Tables[1].Select("key='"+filtervalue(key)+"'");
							if(editrow.Length<=0)
							{
								// When no row matches, nothing is written and the not-found text
								// is returned.
								return "没有找到这个主键";
							}
							try
							{
								// Delete marks the first matching row as deleted, and WriteXml
								// leaves deleted rows out of the rewritten file.
								editrow[0].Delete();
								connfigdata.WriteXml(pathfilename);
								connfigdata.Dispose();
							}
							catch(Exception ex)
							{
								thevalue=ex.Message;
							}
							finally
							{
								connfigdata.Dispose();
							}
							return thevalue;
						}
			#endregion

		#endregion

		#region 辅助函数
			#region 得到这台机器的MAC ADDRESS
			/// <summary>
						/// 取得完整的WINDOWS网卡MAC地址
						/// </summary>
						/// <returns>返回MAC地址字符串,失败时返回err</returns>
						public string lanvozaRunCheck_getMACaddress()
						{
							
							try
							{
								string theaddress="";
								int m=0;
								// Only the first adapter the query returns is examined. If it
								// reports a MAC address, that value is returned; if not, the
								// result is err. An empty result set gives an empty string, and
								// any WMI exception gives err.
								ManagementObjectSearcher query=new ManagementObjectSearcher("SELECT * FROM Win32_NetworkAdapterConfiguration");
								ManagementObjectCollection queryCollection=query.Get();
								foreach(ManagementObject mo in queryCollection)
								{
									if(mo["macaddress"] !=null)
									{
							
										if(m !=0)
										{
											continue;
										}
										theaddress=mo.Properties["MACAddress"].Value.ToString();
										break ;
									}
									return "err";
								}
								return theaddress;
							}
							catch
							{
								return "err";
							}
						}
			#endregion

			#region 转换XML到数据库,或者反过来的功能
			/// <summary>
						/// 转换XML文本到数据库中
						/// </summary>
						/// <param name="strings">传入的原始文本字符串</param> 
						/// <returns>返回格式化文本.</returns>
						public static string hishopconver_txt2db(string strings)
						{
							// Two spaces become one &nbsp;, newlines become <br>, and quotes are
							// doubled. For example, "it's\n  ok" becomes "it''s<br>&nbsp;ok".
							return strings.Replace("  ","&nbsp;").Replace("\n","<br>").Replace("'","''");
						}
						/// <summary>
						/// 把数据库中的格式化文本还原为原始文本
						/// </summary>
						/// <param name="strings">传入的格式化文本字符串</param> 
						/// <returns>返回原始文本.</returns>
						public static string hishopconver_db2txt(string strings)
						{
							// &nbsp; comes back as a single space, and doubled quotes stay
							// doubled. The round trip "a  b" → "a&nbsp;b" → "a b" therefore does
							// not restore the input.
							return strings.Replace("&nbsp;"," ").Replace("<br>","\n");
						}
			#endregion
		#endregion

	}
}

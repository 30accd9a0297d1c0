using System;
using System.Collections;

using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Sunisoft.IrisSkin
{
	internal class SkinPackage
	{
		#region IsLoaded
		/// <summary>
		/// Goes true only after a whole entry chain has been read. Every getter and setter except
		/// GetRawColor returns early while it is false.
		/// </summary>
		private bool isLoaded;
		/// <summary>
		/// Gets a value indicating whether the skin has been loaded.
		/// </summary>
		/// <value><c>true</c> if loaded; otherwise, <c>false</c>.</value>
		public bool IsLoaded
		{
			get
			{
				return this.isLoaded;
			}
		}
		#endregion

		//===================================================================

		#region SkinFileName (如果文件改变重新初始化)
		private string skinFileName;
		/// <summary>
		/// 如果文件改变重新初始化
		/// </summary>
		/// <value>The skin file name.</value>
		public string SkinFileName
		{
			get
			{
				return this.skinFileName;
			}
			set
			{
				// The file is loaded before the name is stored, so the old name stays if loading
				// throws.
				this.OnSkinFileChanged(value);
			}
		}
		#endregion
		#region Password
		private string password;
		/// <summary>
		/// 设置或获取皮肤密码。
		/// </summary>
		/// <value>The password.</value>
		public string Password
		{
			get
			{
				return this.password;
			}
			set
			{
				// The package reloads its skin only when the password actually changes.
				if (this.password != value)
				{
					this.password = value;
					this.SkinPasswordChanged();
				}
			}
		}
		#endregion

		//===================================================================

		#region SkinStream
		private Stream skinStream;
		/// <summary>
		/// 设置或获取皮肤流。
		/// </summary>
		/// <value>The skin stream.</value>
		public Stream SkinStream
		{
			get
			{
				return this.skinStream;
			}
			set
			{
				this.OnSkinStreamChanged(value);
			}
		}
		#endregion

		//===================================================================

		private Hashtable bitmaps = new Hashtable();		//皮肤图像流	skin

		private Hashtable colors = new Hashtable();		//颜色值	skin_color

		private Hashtable flags = new Hashtable();		//标志值		skin_type

		//===================================================================

		#region 00 SkinPackage()
		/// <summary>
		/// 初始化 the SkinPackage class.
		/// </summary>
		public SkinPackage()
		{
		}
		#endregion
		#region 01 SkinPackage(Stream)
		/// <summary>
		/// 初始化 the SkinPackage class.
		/// </summary>
		/// <param name="stream">皮肤流</param>
		public SkinPackage(Stream stream)
		{
			this.SkinStream = stream;
		}
		#endregion
		#region 02 SkinPackage(String)
		/// <summary>
		/// 初始化 the SkinPackage class.
		/// </summary>
		/// <param name="skin">皮肤文件</param>
		public SkinPackage(string skin)
		{
			this.SkinFileName = skin;
		}
		#endregion

		//===========================================================================

		#region 00 GetBitmap(String)
		/// <summary>
		/// 获取 skin 皮肤 .bmp 图像
		/// </summary>
		/// <param name="name">The name.</param>
		public Bitmap GetBitmap(string name)
		{
			if (!this.IsLoaded)
			{
				return null;
			}
			if (this.bitmaps.Contains(name))
			{
				// Each call decodes a new Bitmap from the cached stream, and the caller owns the
				// result.
				return (Bitmap)Bitmap.FromStream((Stream)this.bitmaps[name]);
			}

			return null;
		}
		#endregion

		//===================================================================

		#region 01 GetTileBitmap(String, int, int)
		/// <summary>
		/// 加载并剪裁skin图片资源文件
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="count">The count.</param>
		/// <param name="index">The index.</param>
		public Bitmap GetTileBitmap(string name, int count, int index)
		{
			if (!this.IsLoaded)
			{
				//skin 文件载入失败
				return null;
			}
			if (this.bitmaps.Contains(name))
			{
				Bitmap bitmap = this.GetBitmap(name);

				//返回指定规格的图片
				return SkinHelper.GetTileBitmap(bitmap, count, index);
			}
			return null;
		}
		#endregion

		//===================================================================

		#region 02 GetColor(String)
		/// <summary>
		/// 获取 skin 皮肤 color 颜色
		/// </summary>
		/// <param name="name">The name.</param>
		public Color GetColor(string name)
		{
			// White is returned when nothing is loaded or the name is missing.
			Color color = Color.FromArgb(255, 255, 255);	//color 颜色
			if (!this.isLoaded)
			{
				return color;
			}
			if (this.colors.ContainsKey(name))
			{
				int value = (int)this.colors[name];
				// A value with its top byte all ones (0xFF000000) names a system colour, whose
				// index is the low byte. Otherwise the low byte is red, then green, then blue:
				// 0x00336699 gives R 0x99, G 0x66, B 0x33.
				if ((value & 4278190080L) == 4278190080L)
				{
					value = NativeMethods.GetSysColor((value & 255));
				}
				color = Color.FromArgb((value & 255), ((value & 65280) >> 8), ((value & 16711680) >> 16));
			}
			return color;
		}
		#endregion

		//===================================================================

		#region 03 GetRawColor(String)
		/// <summary>
		/// 获取 skin 皮肤 color 原始值
		/// </summary>
		/// <param name="name">The name.</param>
		public int GetRawColor(string name)
		{
			// Unlike the other getters this ignores IsLoaded. A missing name gives 0.
			if (this.colors.ContainsKey(name))
			{
				return (int)this.colors[name];
			}
			return 0;
		}
		#endregion

		//===================================================================

		#region 04 GetFlag(String)
		/// <summary>
		/// 获取 skin 皮肤标志
		/// </summary>
		/// <param name="name">The name.</param>
		public bool GetFlag(string name)
		{
			// Only a stored value of exactly 1 counts as true.
			return this.isLoaded && this.flags.ContainsKey(name) && (int)this.flags[name] == 1;
		}
		#endregion

		//===================================================================

		#region 05 SetColor(String, Color)
		/// <summary>
		/// 设置颜色
		/// </summary>
		/// <param name="name">颜色名称</param>
		/// <param name="color">传入颜色</param>
		public void SetColor(string name, Color color)
		{
			if (!this.isLoaded)
			{
				return;
			}
			this.colors[name] = ColorTranslator.ToWin32(color);
		}
		#endregion

		//===================================================================

		#region 06 SetFlag(String, bool)
		/// <summary>
		/// 设置标志
		/// </summary>
		/// <param name="name">标志名称</param>
		/// <param name="value">bool 值</param>
		public void SetFlag(string name, bool value)
		{
			if (!this.isLoaded)
			{
				return;
			}
			if (value)
			{
				this.flags[name] = 1;
			}
			else
			{
				this.flags[name] = 0;
			}
		}
		#endregion

		//===================================================================

		#region 07 SetBitmap(String, Bitmap)
		/// <summary>
		/// 设置 skin bmp 图像
		/// </summary>
		/// <param name="name"></param>
		/// <param name="bitmap"></param>
		public void SetBitmap(string name, Bitmap bitmap)
		{
			if (!this.isLoaded)
			{
				return;
			}
			// The image is kept as an encoded BMP stream, and GetBitmap decodes it on each call.
			MemoryStream memoryStream = new MemoryStream();

			bitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Bmp);	//以bmp格式保存图片流
			this.bitmaps[name] = memoryStream;
		}
		#endregion

		//===================================================================

		#region OnSkinFileChanged(String)
		/// <summary>
		/// Called when [skin file changed].
		/// </summary>
		/// <param name="fileName">Name of the file.</param>		
		protected virtual void OnSkinFileChanged(string fileName)
		{
			this.LoadFromFile(fileName);
			this.skinFileName = fileName;
			this.skinStream = null;
		}
		#endregion

		//===================================================================

		#region OnSkinStreamChanged(Stream)
		/// <summary>
		/// Called when [skin stream changed].
		/// </summary>
		/// <param name="stream">The stream.</param>		
		protected virtual void OnSkinStreamChanged(Stream stream)
		{
			this.LoadFromStream(stream);
			this.skinStream = stream;
		}
		#endregion

		//===================================================================

		#region SkinPasswordChanged()
		/// <summary>
		/// Skins the password changed.
		/// </summary>
		protected virtual void SkinPasswordChanged()
		{
			// A skin given by file name is read from the file again.
			if (this.skinStream == null && this.skinFileName != null)
			{
				this.LoadFromFile(this.skinFileName);
			}
			else
			{
				this.LoadFromStream(this.skinStream);
			}
		}
		#endregion

		//===================================================================

		/// <summary>
		/// 读取指定大小的 流对象
		/// </summary>
		/// <param name="reader"></param>
		/// <param name="type"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		private static unsafe object ReadStructure(BinaryReader reader, Type type, int size)
		{
			byte[] bytes = reader.ReadBytes(size);
			// A non-positive size or a short read throws EndOfStreamException, which also keeps
			// bytes[0] valid for the fixed pointer.
			if (size <= 0 || bytes.Length < size)
			{
				throw new EndOfStreamException();
			}
			object result;
			fixed (byte* pointer = &(bytes[0]))
			{
				result = Marshal.PtrToStructure((IntPtr)pointer, type);
			}
			return result;
		}


		private void LoadFromFile(string fileName)
		{
			//打开方法
			Stream stream;
			// When the path does not exist, the bare file name is tried against the current
			// directory.
			if (File.Exists(fileName))
			{
				stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			}
			else
			{
				stream = File.Open(Path.GetFileName(fileName), FileMode.Open, FileAccess.Read, FileShare.Read);
			}

			try
			{
				this.LoadFromStream(stream);
			}
			finally
			{
				stream.Close();
			}
		}

		private void LoadFromStream(Stream source)
		{
			// The flag is cleared and the caches emptied first, so a failed or empty load leaves
			// an empty, unloaded package.
			this.isLoaded = false;	//是皮肤标识
			this.ClearCache();

			//转换成 stream
			Stream stream = new MemoryStream();	//新实例化一个 流 对象
			// Only Success from ExtractEntry leads to reading. Any other result leaves the
			// package unloaded.
			if (ZipEntryExtractor.ExtractEntry(source, "SKINDATA.SK2", stream, this.password) == ExtractResult.Success)
			{
				BinaryReader reader = new BinaryReader(stream);
				stream.Seek(0L, SeekOrigin.Begin);

				//皮肤头
				SkinPackage.ReadStructure(reader, typeof(NativeRecord), Marshal.SizeOf(typeof(NativeRecord)));
				// The header is read again from offset 0.
				stream.Seek(0L, SeekOrigin.Begin);

				NativeHeader header = (NativeHeader)ReadStructure(reader, typeof(NativeHeader), Marshal.SizeOf(typeof(NativeHeader)));
				// Zero as the first entry's offset means the skin has no entries.
				if (header.FirstEntryOffset == 0)
				{
					//没有皮肤数据，说明是空皮肤
					return;
				}
				stream.Seek(header.FirstEntryOffset, SeekOrigin.Begin);

				// Every offset visited is recorded, so a chain that loops back throws
				// InvalidDataException instead of reading forever.
				Hashtable visitedOffsets = new Hashtable();
				visitedOffsets[(long)header.FirstEntryOffset] = null;

				SkinEntry entry = (SkinEntry)ReadStructure(reader, typeof(SkinEntry), System.Runtime.InteropServices.Marshal.SizeOf(typeof(SkinEntry)));
				while (true)
				{
					stream.Seek(entry.DataOffset, SeekOrigin.Begin);

					// A None entry holds bitmap bytes, Normal a 32-bit colour and Hover a one-byte
					// flag. Other kinds are skipped.
					switch (entry.Kind)
					{
						case ButtonState.None:
							{
								//皮肤图像数据
								long dataLength = entry.DataLength;
								// The length is checked against the bytes left before allocating,
								// so an oversized entry throws instead of reading short.
								if (dataLength < 0 || dataLength > stream.Length - stream.Position)
								{
									throw new InvalidDataException();
								}
								byte[] bitmapBytes = reader.ReadBytes(entry.DataLength);

								//由皮肤数据流生成 Stream 流对象，加入到皮肤集合中
								MemoryStream memoryStream = new MemoryStream(bitmapBytes, 0, entry.DataLength);

								// Hashtable.Add throws on a duplicate name, which aborts the load
								// with IsLoaded still false.
								this.bitmaps.Add(entry.Name, memoryStream); //再添加到皮肤 skin 集合中
								break;
							}
						case ButtonState.Normal:
							{
								//32位流数据
								int color = reader.ReadInt32();
								this.colors.Add(entry.Name, color); //再添加到颜色集合中
								break;
							}
						case ButtonState.Hover:
							{
								//8位流数据
								int flag = reader.ReadByte();
								this.flags.Add(entry.Name, flag); //传入并加载流信息到集合中
								break;
							}
						default:
							break;
					}
					long nextOffset = entry.NextOffset;
					// The entry just stored ends the chain when its NextOffset is 0.
					if (nextOffset == 0)
					{
						break;
					}
					if (visitedOffsets.ContainsKey(nextOffset))
					{
						throw new InvalidDataException();
					}
					visitedOffsets[nextOffset] = null;
					stream.Seek(entry.NextOffset, SeekOrigin.Begin);
					entry = (SkinEntry)SkinPackage.ReadStructure(reader, typeof(SkinEntry), System.Runtime.InteropServices.Marshal.SizeOf(typeof(SkinEntry)));
				}

				this.isLoaded = true;

			}
		}

		private void ClearCache()
		{
			//清除 图像 缓存
			this.bitmaps.Clear();
			//清除 颜色 缓存
			this.colors.Clear();
			//清除 标志 缓存
			this.flags.Clear();
		}
	}
}

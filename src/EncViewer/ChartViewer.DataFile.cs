#region Using Directives
using Collector;
using BinaryFile;
using System;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.IO;

#endregion Using Directives

namespace EncViewer
{
	public partial class ChartViewer : Collector.ChartLayer
	{
        //********************************************************************
        // Abstract: Open the chart data file, check its head and user permit,
        //           then read the chart bounds and the show scale
        // Input:
        // 	IN		ChartMap				map
        // Output:
        // 	OUT	bool						true - loaded
        // 										false - not loaded
        //********************************************************************
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected bool LoadDataFile(ChartMap map)
        {
			int CurrentPos = 0;
			BinaryFile.CBinaryFile DataFile = null;

			if (!File.Exists(map.filePath))
				return false;

			// A map that already has a data file is treated as loaded. The file's existence is
			// still checked first, so a removed file makes this fail even for a loaded map.
			if (map.dataFile != null)
				return true;

            DataFile = new BinaryFile.CBinaryFile();
            if (!DataFile.Open(map.filePath, BinaryFile.FileMode.OpenExisting))
            {
                return false;
            }

            // read the 8 bytes record head
			byte[] Begin = new byte[8];
			// A file shorter than 8 bytes fails here.
			if (DataFile.Read(Begin, 0, 8) < 8)
			{
				DataFile.Close();
				return false;
			}
			CurrentPos += 8;

			// Only bytes 0, 1, 6 and 7 of the head must match these fixed values.
			if(Begin[0] != '\x4C' || Begin[1] != '\x01' || Begin[6] != '\x33' || Begin[7] != '\x01') //not 'L'
			{
				DataFile.Close();
                return false;
			}

			// byte 2-3: field size
			int FieldLen = PublicFunc.ByteToShort(Begin, 2);
			// The file must hold the field plus 12 more bytes; a field size of 300 needs at least
			// 312 bytes.
			if (DataFile.DataLength < FieldLen + 12)
			{
				DataFile.Close();
				return false;
			}

			// CanRead also checks the CRC-32 trailer of the whole file, so a damaged file fails
			// before any permit is read. The cursor is at 8 here.
			if (!DataFile.CanRead)
			{
				DataFile.Close();
				return false;
			}

			// User Permit
			byte UserPermitLen = OpenEnc.ReadField(DataFile);
			string UserPermit = OpenEnc.ReadField(DataFile, UserPermitLen);

			//decrypt UserID 
			byte[] blowfishKey = PublicFunc.StringToBytes(PublicFunc.KeyBaseName("BLOWFISH_KEY_SEED", map.filePath));

			Simias.Encryption.Blowfish cipher 
				= new Simias.Encryption.Blowfish(blowfishKey);

			// Deciphers a copy so that map.UserID keeps its stored bytes.
			byte[] UserID = new byte[map.UserID.Length];
			Array.Copy(map.UserID, UserID, UserID.Length);
			cipher.Decipher(UserID, UserID.Length);
			UserID = PublicFunc.SubBytes(UserID, 14);

			string UserIDText = PublicFunc.BytesToString(UserID);
			string ExpectedPermit = S63Lib.S63Crypt.Encrypt(UserIDText, "USER_PERMIT_KEY", S63Lib.InputType.Text);
			// The permit in the file must equal the one computed from the user ID, or the file is
			// closed.
			if (UserPermit != ExpectedPermit)
			{
				DataFile.Close();
				return false;
			}

			// skip the rest of the 200 bytes permit area
			DataFile.Seek(200 - UserPermitLen - 1, BinaryFile.SeekOrigin.Current);
			CurrentPos += 200;

			// Set before the bounds are read. From here on, the early return above treats the map
			// as loaded.
			map.dataFile = DataFile;

			map.Rect.ToSouth = OpenEnc.ReadLong(DataFile);
			map.Rect.ToWest = OpenEnc.ReadLong(DataFile);
			map.Rect.ToNorth = OpenEnc.ReadLong(DataFile);
			map.Rect.ToEast = OpenEnc.ReadLong(DataFile);

			// skip the name field
			byte NameLen = OpenEnc.ReadField(DataFile);
			OpenEnc.ReadField(DataFile, NameLen);
			CurrentPos += NameLen + 1;
			// The 32 counts the four bounds read above, 8 bytes each. CurrentPos adds up record
			// sizes rather than following the cursor.
			CurrentPos += 32;

			// skip two sub fields
			int SubFieldLen = OpenEnc.Read_UINT16(DataFile);
			DataFile.Seek(SubFieldLen, BinaryFile.SeekOrigin.Current);
			// Each sub field is a 2 byte length followed by its body.
			CurrentPos += SubFieldLen + 2;

			SubFieldLen = OpenEnc.Read_UINT16(DataFile);
			DataFile.Seek(SubFieldLen, BinaryFile.SeekOrigin.Current);
			CurrentPos += SubFieldLen + 2;

			// show scale sub field
			SubFieldLen = OpenEnc.Read_UINT16(DataFile);
			// The show scale sits 8 bytes into its sub field. The position still advances by the
			// whole sub field length, however much of it was read.
			DataFile.Seek(8L, BinaryFile.SeekOrigin.Current);
			map.ShowScale = OpenEnc.Read_Long(DataFile);
			CurrentPos += SubFieldLen + 2;

			// Offset of the data block from the start of the file. For example, with a name length
			// of 10 and sub field lengths 20, 6 and 16, it is 8 + 200 + 11 + 32 + 22 + 8 + 18 =
			// 299.
			map.DataBlockStartPos = CurrentPos;		//set Data block start position

			return true;
		}
		//********************************end*********************************
		
		//********************************************************************
        // Abstract: Open the chart information file and read the chart bounds
        // Input:
        // 	IN		ChartMap				map
        // Output:
        // 	OUT	bool						true - loaded
        // 										false - not loaded
        //********************************************************************
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool LoadENCInformation(ChartMap map) 
		{
			int CurrentPos = 0;
			BinaryFile.CBinaryFile DataFile = null;
			byte[] Begin;

			if (map.dataFile != null)
				return true;

			DataFile = new BinaryFile.CBinaryFile();
			// Same layout as the chart data file, but the permit is skipped without being checked.
			if (!DataFile.Open(PublicFunc.GetENCInfoPath(), BinaryFile.FileMode.OpenExisting))
				return false;

			Begin = new byte[8];
			if (DataFile.Read(Begin, 0, 8) < 8)
			{
				DataFile.Close();
				return false;
			}
			CurrentPos += 8;

			if(Begin[0] != '\x4C' || Begin[1] != '\x01' || Begin[6] != '\x33' || Begin[7] != '\x01') //not 'L'
			{
				DataFile.Close();
				return false;
			}
			int FieldLen = PublicFunc.ByteToShort(Begin,2);
			if (DataFile.DataLength < FieldLen + 12)
			{
				DataFile.Close();
				return false;
			}

			if (!DataFile.CanRead)
			{
				DataFile.Close();
				return false;
			}

			// skip the 200 bytes permit area
			byte UserPermitLen = OpenEnc.ReadField(DataFile);
			OpenEnc.ReadField(DataFile, UserPermitLen);
			DataFile.Seek(200 - UserPermitLen - 1, BinaryFile.SeekOrigin.Current);
			CurrentPos += 200;

			map.dataFile = DataFile;

			map.Rect.ToSouth = OpenEnc.ReadLong(DataFile);
			map.Rect.ToWest = OpenEnc.ReadLong(DataFile);
			map.Rect.ToNorth = OpenEnc.ReadLong(DataFile);
			map.Rect.ToEast = OpenEnc.ReadLong(DataFile);

			// skip the name field
			byte NameLen = OpenEnc.ReadField(DataFile);
			OpenEnc.ReadField(DataFile, NameLen);
			CurrentPos += NameLen + 1;
			CurrentPos += 32;

			// skip two sub fields
			int SubFieldLen = OpenEnc.Read_UINT16(DataFile);
			DataFile.Seek(SubFieldLen, BinaryFile.SeekOrigin.Current);
			CurrentPos += SubFieldLen + 2;

			SubFieldLen = OpenEnc.Read_UINT16(DataFile);
			DataFile.Seek(SubFieldLen, BinaryFile.SeekOrigin.Current);
			CurrentPos += SubFieldLen + 2;

			SubFieldLen = OpenEnc.Read_UINT16(DataFile);
			// The scale sub field is skipped by its length, and the show scale is set to the
			// largest int.
			map.ShowScale = int.MaxValue;
			CurrentPos += SubFieldLen + 2;

			map.DataBlockStartPos = CurrentPos;		//set Data block start position

			return true;
		}
		//***********************************end******************************

		
		//***************************************************************************
        // Function name: Read Data Block Field Head Information
        // Abstract: reads the vector and feature offsets of the data block,
        //           then the vector array and the feature array
        //
        // Input: map, Offset of the data block
        // Output: DataBlockInfo
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected DataBlockInfo ReadDataBlockHead(ChartMap map, int Offset)
        {
			DataBlockInfo blockInfo = new DataBlockInfo();

			int i = 0;
			
			BinaryFile.CBinaryFile dataFile = map.dataFile;

			// Offset is counted from the start of the file.
			dataFile.Seek(Offset, BinaryFile.SeekOrigin.Begin);

			blockInfo.VectorDataOffset = OpenEnc.Read_Long(dataFile);
			blockInfo.FeatureDataOffset = OpenEnc.Read_Long(dataFile);

			// Each vector entry is three values: data offset, start node index and end node index.
			blockInfo.VectorArray = new Vector[ReadEntryCount(dataFile, Offset)];
			for( i = 0;i < blockInfo.VectorArray.Length;i++)
			{	
				blockInfo.VectorArray[i] = new Vector();
				blockInfo.VectorArray[i].DataOffset = OpenEnc.Read_Long(dataFile);
				blockInfo.VectorArray[i].StartPointIndex = OpenEnc.Read_Long(dataFile);
				blockInfo.VectorArray[i].EndPointIndex = OpenEnc.Read_Long(dataFile);
			}

			blockInfo.FeatureArray = new Feature[ReadEntryCount(dataFile, Offset)];
			for(i = 0;i < blockInfo.FeatureArray.Length;i++)
			{
				blockInfo.FeatureArray[i] = new Feature();
				blockInfo.FeatureArray[i].DataOffset = OpenEnc.Read_Long(dataFile);
				blockInfo.FeatureArray[i].LookupTableIndex1 = OpenEnc.Read_UINT16(dataFile);
				blockInfo.FeatureArray[i].LookupTableIndex2 = OpenEnc.Read_UINT16(dataFile);
				blockInfo.FeatureArray[i].ShowScale = OpenEnc.Read_Long(dataFile);

				blockInfo.FeatureArray[i].ShowRect = new AreaRect();
				blockInfo.FeatureArray[i].ShowRect.ToSouth = OpenEnc.ReadLong(dataFile);
				blockInfo.FeatureArray[i].ShowRect.ToWest = OpenEnc.ReadLong(dataFile);
				blockInfo.FeatureArray[i].ShowRect.ToNorth = OpenEnc.ReadLong(dataFile);
				blockInfo.FeatureArray[i].ShowRect.ToEast = OpenEnc.ReadLong(dataFile);

				// a feature without extent and show scale takes the chart's show scale
				if((blockInfo.FeatureArray[i].ShowRect.Height == 0) &&
					(blockInfo.FeatureArray[i].ShowRect.Width == 0) &&
					(blockInfo.FeatureArray[i].ShowScale == int.MaxValue))
				{
					// For a chart show scale of 50000, this gives 799999.
					blockInfo.FeatureArray[i].ShowScale = map.ShowScale * 16 - 1;
				}
			}

			return blockInfo;
		}

		// reads an entry count of the data block head; every entry takes at least
		// one byte, so the count can not exceed the bytes after the block offset
		private static int ReadEntryCount(BinaryFile.CBinaryFile dataFile, int Offset)
		{
			long count = OpenEnc.Read_Long(dataFile);
			// For a 10000 byte file and a block at 300, the largest accepted count is 9700. A
			// negative count is rejected as well.
			if (count < 0 || count > dataFile.DataLength - Offset)
				throw new InvalidDataException("Invalid entry count in data block head.");
			return (int)count;
		}
		//******************************end*******************************
		
		//******************************************************************************
        // Function name: Read Byte to FeatureType
        // Abstract:      
        //
        // Input:         value
        // Output:        feautreType            
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected FeatureType ByteToFeatureType(byte value)
		{
			FeatureType featureType;
			// Any value other than 1 to 3 gives Unknown, which no case of DrawMap's switch draws.
			switch (value)
			{
				case 1:
					featureType =  FeatureType.Point;
					break;
				case 2:
					featureType =  FeatureType.Line;
					break;
				case 3:
					featureType =  FeatureType.Area;
					break;
				default:
					featureType =  FeatureType.Unknown;
					break;
			}
			return featureType;
		}
		//******************************end*********************************


		//*******************************************************************
        // Function name: Read Byte to RelationType
        // Abstract:      
        //
        // Input:         value
        // Output:        relationType            
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected Relation ByteToRelation(byte value)
		{
            Relation relation;
			switch (value)
			{
				case 1:
					relation =  Relation.Slave;
					break;
				case 2:
					relation =   Relation.Sustain;
					break;
				case 3:
					relation =   Relation.Master;
					break;
				default:
					relation =  Relation.Unknow;
					break;
			}
			return relation;
		}

    }
}

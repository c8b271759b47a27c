/*
 * Reads, writes and deletes typed records on an SM-TCP device using the byte exchange inherited
 * from YapDigiAbstractDevice. Each operation maps the requested file type, or for writes the
 * file's runtime class, to a YapDigiSMTCPSupportedFileTypes code, and reads and writes store a
 * matching job in the shared EncodeJob or DecodeJob field for the helpers to use. A frame is a
 * command byte (0xF1 write, 0xF2 delete all, 0xF3 delete one, 0xF0 read one, 0xF7 read next), the
 * type code, then any operands. The first byte of ReceivedBuffer after each exchange picks success
 * or the SM-TCP exception to throw. Images travel as numbered sub-records that are stitched back
 * into one bitmap on read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDevice.Security;
using Synenia.Driver.YapDevice.Security.Enums;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Exceptions;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Exceptions;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace Synenia.Driver.YapDigiSMTCPDevice
{
	/// <summary>
	/// SM-TCP auto detected device class. This class defines as a YapDigiSMTCPDevice.
	/// </summary>
	public class YapDigiSMTCPDevice : YapDigiAbstractDevice
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="YapDigiSMTCPDevice"/> class.
		/// </summary>
		/// <param name='ipAddress'>
		/// IP address of device.
		/// </param>
		/// <param name='connectionType'>
		/// Connection type with port.
		/// </param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public YapDigiSMTCPDevice (string ipAddress, YapDeviceConnectionTypes connectionType) : base (ipAddress, connectionType)
		{
			//Set default constant variable
			this.DotsHorizontal = 7.416666666666667;
			// Each constructor sets the same device defaults after its base call, so a change to
			// one of these values must be made in all four constructors that assign them.
			this.DotsVertical = 7.408333333333333;
			this.OffsetDotsHorizontal = 0;
			this.OffsetDotsVertical = 0;
			// Text sent to or read from this device uses the CP852 code page unless a caller
			// changes EncodingCharacters later.
			this.EncodingCharacters = YapEncodingTypes.CP852;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="YapDigiSMTCPDevice"/> class.
		/// </summary>
		/// <param name='ipAddress'>
		/// IP address of device.
		/// </param>
		/// <param name='port'>
		/// Data port.
		/// </param>
		/// <param name='connectionType'>
		/// Connection type with port.
		/// </param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public YapDigiSMTCPDevice (string ipAddress, int port, YapDeviceConnectionTypes connectionType) : base (ipAddress, port, connectionType)
		{
			//Set default constant variable
			this.DotsHorizontal = 7.416666666666667;
			this.DotsVertical = 7.408333333333333;
			this.OffsetDotsHorizontal = 0;
			this.OffsetDotsVertical = 0;
			this.EncodingCharacters = YapEncodingTypes.CP852;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="YapDigiSMTCPDevice"/> class.
		/// </summary>
		/// <param name='ipAddress'>
		/// IP address of device.
		/// </param>
		/// <param name='port'>
		/// Data port.
		/// </param>
		/// <param name='ftpPort'>
		/// Ftp port.
		/// </param>
		/// <param name='connectionType'>
		/// Connection type with port.
		/// </param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public YapDigiSMTCPDevice (string ipAddress, int port, int ftpPort, YapDeviceConnectionTypes connectionType) : base (ipAddress, port, ftpPort, connectionType)
		{
			//Set default constant variable
			this.DotsHorizontal = 7.416666666666667;
			this.DotsVertical = 7.408333333333333;
			this.OffsetDotsHorizontal = 0;
			this.OffsetDotsVertical = 0;
			this.EncodingCharacters = YapEncodingTypes.CP852;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="YapDigiSMTCPDevice"/> class.
		/// </summary>
		/// <param name='ipAddress'>
		/// IP address of device.
		/// </param>
		/// <param name='connectionType'>
		/// Connection type with port.
		/// </param>
		/// <param name='ftpPort'>
		/// Ftp port.
		/// </param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public YapDigiSMTCPDevice (string ipAddress, YapDeviceConnectionTypes connectionType, int ftpPort) : base (ipAddress, connectionType, ftpPort)
		{
			//Set default constant variable
			this.DotsHorizontal = 7.416666666666667;
			this.DotsVertical = 7.408333333333333;
			this.OffsetDotsHorizontal = 0;
			this.OffsetDotsVertical = 0;
			this.EncodingCharacters = YapEncodingTypes.CP852;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="YapDigiSMTCPDevice"/> class in the argument order the device factory uses.
		/// </summary>
		/// <param name='ipAddress'>
		/// IP address of device.
		/// </param>
		/// <param name='port'>
		/// Data port; 0 keeps 2000 + the last octet of the address.
		/// </param>
		/// <param name='connectionType'>
		/// Connection type with port.
		/// </param>
		/// <param name='ftpPort'>
		/// Ftp port.
		/// </param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public YapDigiSMTCPDevice (string ipAddress, int port, YapDeviceConnectionTypes connectionType, int ftpPort) : this (ipAddress, connectionType, ftpPort)
		{
			// This constructor chains to the (ipAddress, connectionType, ftpPort) overload, so the
			// FTP port reaches the base and the defaults are set before this check. A port of zero
			// or below leaves whatever port that chain chose, and a positive value replaces it.
			if (port > 0) {
				this.Port = port;
			}
		}

		#region implemented abstract members of YapDigiAbstractDevice

		/// <summary>
		/// Connect the specified address and port.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public override void Connect ()
		{
			// The exact runtime type is compared, not an is-test, so a subclass takes the plain
			// path: it does not wait on the mutex here and gets the base exception unchanged.
			var cType = this.GetType ();
			try {
				if (cType == typeof(YapDigiSMTCPDevice)) {
					// Only an instance whose class is exactly YapDigiSMTCPDevice calls
					// WaitForMutex before the base connection is opened.
					this.WaitForMutex ();
				}
				base.Connect ();
			} catch (YapDigiDeviceConnectionFailedException) {
				// The same exact-type test chooses the error: this class reports
				// YapDigiSMTCPConnectionFailedException with its device name, while subclasses see
				// the original exception rethrown with its stack intact.
				if (cType == typeof(YapDigiSMTCPDevice)) {
					throw new YapDigiSMTCPConnectionFailedException (this.DeviceName);
				} else {
					throw;
				}
			}
		}

		/// <summary>
		/// Send the specified record on packetList base on record number.
		/// </summary>
		/// <param name='supportedFile'>
		/// Supported file.
		/// </param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public override void SendRecord (YapDigiAbstractFile supportedFile)
		{
			// A new MD5 checksum verifier is created on every send, so no checksum state carries
			// over from an earlier record.
			this.CheckSumVerifier = new YapCheckSumVerifier (YapHashTypes.MD5);
			// Both codes start as Unknown and are overwritten by the branch that matches. If no
			// branch matches, the method throws before either value is used.
			var fileType = YapDigiSMTCPSupportedFileTypes.Unknown;
			var deviceFileType = YapDeviceSupportedFileTypes.Unknown;
			// The is-tests run in order and the first match wins. A file class that derives from
			// another class in this list must therefore be tested before its base class, or it
			// would get the base class's codes and encoder.
			if (supportedFile is YapDigiAdvertisementFile) {
				deviceFileType = YapDeviceSupportedFileTypes.AdvertisementFile;
				fileType = YapDigiSMTCPSupportedFileTypes.AdvertisementFile;
				this.EncodeJob = new Synenia.AdvertisementEncoding.AdvertisementEncodeJob (this);
			} else if (supportedFile is YapDigiAllergenFile) {
				deviceFileType = YapDeviceSupportedFileTypes.AllergenFile;
				fileType = YapDigiSMTCPSupportedFileTypes.AllergenFile;
				this.EncodeJob = new Synenia.AllergenEncoding.AllergenEncodeJob (this);
			} else if (supportedFile is YapDigiClerkFile) {
				deviceFileType = YapDeviceSupportedFileTypes.ClerkFile;
				fileType = YapDigiSMTCPSupportedFileTypes.ClerkFile;
				this.EncodeJob = new App.Jobs.ClerkEncode.ClerkEncodeJob (this);
			} else if (supportedFile is YapDigiCountryFile) {
				deviceFileType = YapDeviceSupportedFileTypes.CountryFile;
				fileType = YapDigiSMTCPSupportedFileTypes.CountryFile;
				this.EncodeJob = new App.Jobs.CountryEncode.CountryEncodeJob (this);
			} else if (supportedFile is YapDigiCuttingHallFile) {
				deviceFileType = YapDeviceSupportedFileTypes.CuttingHallFile;
				fileType = YapDigiSMTCPSupportedFileTypes.CuttingHallFile;				
				this.EncodeJob = new App.Jobs.CuttingHallEncode.CuttingHallEncodeJob (this);
			} else if (supportedFile is YapDigiDepartmentFile) {
				deviceFileType = YapDeviceSupportedFileTypes.DepartmentFile;
				fileType = YapDigiSMTCPSupportedFileTypes.DepartmentFile;
				this.EncodeJob = new DepartmentEncoding.DepartmentEncodeJob (this);
			} else if (supportedFile is YapDigiFlexiBarcodeFile) {
				deviceFileType = YapDeviceSupportedFileTypes.FlexiBarcodeFile;
				fileType = YapDigiSMTCPSupportedFileTypes.FlexiBarcodeFile;
				this.EncodeJob = new App.Jobs.FlexiBarcodeEncode.FlexiBarcodeEncodeJob (this);
			} else if (supportedFile is YapDigiImageFile) {
				deviceFileType = YapDeviceSupportedFileTypes.ImageFile;
				fileType = YapDigiSMTCPSupportedFileTypes.ImageFile;
				this.EncodeJob = new ImageEncoding.ImageEncodeJob (this);
			} else if (supportedFile is YapDigiIngredientFile) {
				deviceFileType = YapDeviceSupportedFileTypes.IngredientFile;
				fileType = YapDigiSMTCPSupportedFileTypes.IngredientFile;
				this.EncodeJob = new SmtcpIngredientEncoding.IngredientEncodeJob (this);
			} else if (supportedFile is YapDigiLogoFile) {
				deviceFileType = YapDeviceSupportedFileTypes.LogoFile;
				fileType = YapDigiSMTCPSupportedFileTypes.LogoFile;
				this.EncodeJob = new LogoEncoding.LogoEncodeJob (this);
			} else if (supportedFile is YapDigiMainGroupFile) {
				deviceFileType = YapDeviceSupportedFileTypes.MainGroupFile;
				fileType = YapDigiSMTCPSupportedFileTypes.MainGroupFile;
				this.EncodeJob = new MainGroupEncoding.MainGroupEncodeJob (this);
			} else if (supportedFile is YapDigiPasswordFile) {
				deviceFileType = YapDeviceSupportedFileTypes.PasswordFile;
				fileType = YapDigiSMTCPSupportedFileTypes.PasswordFile;
				this.EncodeJob = new PasswordEncoding.PasswordEncodeJob (this);
			} else if (supportedFile is YapDigiPLUFile) {
				deviceFileType = YapDeviceSupportedFileTypes.PLUFile;
				fileType = YapDigiSMTCPSupportedFileTypes.PLUFile;
				this.EncodeJob = new PluEncoding.PluEncodeJob (this);
			} else if (supportedFile is YapDigiPresetKeyFile) {
				deviceFileType = YapDeviceSupportedFileTypes.PresetKeyFile;
				fileType = YapDigiSMTCPSupportedFileTypes.PresetKeyFile;
				this.EncodeJob = new PresetKeyEncoding.PresetKeyEncodeJob (this);
			} else if (supportedFile is YapDigiPrintFormatFile) {
				deviceFileType = YapDeviceSupportedFileTypes.PrintFormatFile;
				fileType = YapDigiSMTCPSupportedFileTypes.PrintFormatFile;
				this.EncodeJob = new SmtcpPrintFormatEncoding.PrintFormatEncodeJob (this);
			} else if (supportedFile is YapDigiProductionPlaceFile) {
				deviceFileType = YapDeviceSupportedFileTypes.ProductionPlaceFile;
				fileType = YapDigiSMTCPSupportedFileTypes.ProductionPlaceFile;
				this.EncodeJob = new SmtcpProductionPlaceEncoding.ProductionPlaceEncodeJob (this);
			} else if (supportedFile is YapDigiScrollingMessageFile) {
				deviceFileType = YapDeviceSupportedFileTypes.ScrollingMessageFile;
				fileType = YapDigiSMTCPSupportedFileTypes.ScrollingMessageFile;
				this.EncodeJob = new ScrollMessageEncodeJobs.ScrollMessageEncodeJob (this);
			} else if (supportedFile is YapDigiScrollSequenceFile) {
				deviceFileType = YapDeviceSupportedFileTypes.ScrollSequenceFile;
				fileType = YapDigiSMTCPSupportedFileTypes.ScrollSequenceFile;
				this.EncodeJob = new ScrollSequenceEncodeJobs.ScrollSequenceEncodeJob (this);
			} else if (supportedFile is YapDigiShopNameFile) {
				deviceFileType = YapDeviceSupportedFileTypes.ShopNameFile;
				fileType = YapDigiSMTCPSupportedFileTypes.ShopNameFile;
				this.EncodeJob = new ShopNameEncodeJobs.ShopNameEncodeJob (this);
			} else if (supportedFile is YapDigiSlaughterhouseFile) {
				deviceFileType = YapDeviceSupportedFileTypes.SlaughterhouseFile;
				fileType = YapDigiSMTCPSupportedFileTypes.SlaughterhouseFile;
				this.EncodeJob = new SlaughterhouseEncodeJobs.SlaughterhouseEncodeJob (this);
			} else if (supportedFile is YapDigiSpecialMessageFile) {
				deviceFileType = YapDeviceSupportedFileTypes.SpecialMessageFile;
				fileType = YapDigiSMTCPSupportedFileTypes.SpecialMessageFile;
				this.EncodeJob = new SpecialMessageEncodeJobs.SpecialMessageEncodeJob (this);
			} else if (supportedFile is YapDigiSystemFile) {
				deviceFileType = YapDeviceSupportedFileTypes.SystemFile;
				fileType = YapDigiSMTCPSupportedFileTypes.SystemFile;
				this.EncodeJob = new SmtcpSystemFileEncoding.SystemFileEncodeJob (this);
			} else if (supportedFile is YapDigiTextFile) {
				deviceFileType = YapDeviceSupportedFileTypes.TextFile;
				fileType = YapDigiSMTCPSupportedFileTypes.TextFile;
				this.EncodeJob = new TextFileEncoding.TextFileEncodeJob (this);
			} else if (supportedFile is YapDigiTraceabilityBreedFile) {
				deviceFileType = YapDeviceSupportedFileTypes.TraceabilityBreedFile;
				fileType = YapDigiSMTCPSupportedFileTypes.TraceabilityBreedFile;
				this.EncodeJob = new BreedEncodeJobs.BreedEncodeJob (this);
			} else if (supportedFile is YapDigiTraceabilityCategoryFile) {
				deviceFileType = YapDeviceSupportedFileTypes.TraceabilityCategoryFile;
				fileType = YapDigiSMTCPSupportedFileTypes.TraceabilityCategoryFile;
				this.EncodeJob = new CategoryEncodeJobs.CategoryEncodeJob (this);
			} else if (supportedFile is YapDigiTraceabilityFile) {
				deviceFileType = YapDeviceSupportedFileTypes.TraceabilityFile;
				fileType = YapDigiSMTCPSupportedFileTypes.TraceabilityFile;
				this.EncodeJob = new TraceabilityEncodeJobs.TraceabilityEncodeJob (this);
			} else if (supportedFile is YapDigiTraceabilityKindFile) {
				deviceFileType = YapDeviceSupportedFileTypes.TraceabilityKindFile;
				fileType = YapDigiSMTCPSupportedFileTypes.TraceabilityKindFile;
				this.EncodeJob = new KindEncodeJobs.KindEncodeJob (this);
			} else if (supportedFile is YapDigiTrayFile) {
				deviceFileType = YapDeviceSupportedFileTypes.TrayFile;
				fileType = YapDigiSMTCPSupportedFileTypes.TrayFile;
				this.EncodeJob = new TrayEncodeJobs.TrayEncodeJob (this);
			} else {
				// Any other file class is rejected by its type name before anything is sent to the
				// device.
				throw new YapDigiSMTCPFileNotSupportedException (this.DeviceName, supportedFile.GetType ().Name);
			}
			// A file flagged for deletion is not encoded. It becomes a single-record delete of the
			// same type, and a no-data reply is swallowed so that deleting a record that is
			// already absent counts as success.
			if (supportedFile.FlagForDeleting) {
				try {	
					this.DeleteRecord (supportedFile.RecordNumber, deviceFileType);
				} catch (YapDigiSMTCPNoDataException) {
				}
			} else {
				// The frame is built in a fixed 256000-byte buffer. packetIndex is the write
				// position and, once encoding finishes, the number of bytes to send.
				var packetList = new byte[256000];
				var packetIndex = 0;
				// Every write frame begins with 0xF1 followed by the SM-TCP file-type code. The
				// encoder appends from offset 2 and advances packetIndex through the ref
				// parameter.
				packetList [packetIndex++] = 0xF1;
				packetList [packetIndex++] = (byte)fileType;
				// The job chosen above fills in the rest of the frame. Nothing checks its size
				// against the buffer here.
				this.EncodeJob.ProcessJob (supportedFile, ref packetList, ref packetIndex);
				//check support image
				try {				
					// Image records are the only ones sent without WriteRecordFrame, and so
					// without its reply checks. Every other type goes through that method.
					if (supportedFile is YapDigiImageFile) {
						try {
							// Old image sub-records under this number are removed before the new
							// image is written. Any exception from that delete is ignored, so a
							// missing image or a failed delete does not stop the write.
							this.DeleteRecord (supportedFile.RecordNumber, YapDeviceSupportedFileTypes.ImageFile);
						} catch {
						}
						// 2025 is 2016 data bytes plus the 9-byte header the chunks use. A frame
						// of up to 2025 bytes is sent whole, and a longer one is split into
						// several frames.
						if (packetIndex > 2025) {
							var send_data = 2016; // make a subpacket base on device limit
							// source_index is the read position in packetList. packetIndex counts
							// the bytes not yet sent, and current_subnumber numbers the chunks
							// from zero.
							long source_index = 0;
							var current_appened = 0;
							var current_subnumber = 0;
							byte[] temp_packetList = null;
							byte[] hData = null;
							byte width = 0;
							do {
								// The first chunk reuses the encoder's own 9-byte header from
								// packetList, including the bytes at offsets 2–5. Only the length
								// bytes at offsets 6–7 are rewritten.
								if (current_appened == 0) {
									current_appened++;
									// The byte at offset 8 of the encoded frame is read once as
									// width and copied into the header of every later chunk.
									width = packetList [8];
									// The chunk size is rounded down to a multiple of width. For
									// example, width 16 keeps 2016 (126 × 16), while width 30
									// gives 2010 (67 × 30).
									send_data = ((send_data / width) * width); //correct upper limit of data
									temp_packetList = new byte[send_data + 9];						
									Array.Copy (packetList, source_index, temp_packetList, 0, send_data + 9);
									// The length field counts everything after the command and
									// type bytes: 4 record-number bytes, 2 length bytes, the width
									// byte and the data, which is send_data + 7.
									hData = this.IntToHexBigEndian (send_data + 7, 2); //Calculate data frame length in BigEndian order.
									temp_packetList [6] = hData [0];
									temp_packetList [7] = hData [1];
									// The first chunk consumes its header as well as its data, so
									// both counters move by send_data + 9.
									source_index += send_data + 9;
									packetIndex -= send_data + 9;
									this.SendAndReceiveBytes (temp_packetList, send_data + 9);
								} else {
									// Later chunks copy only data from packetList, starting at
									// offset 9 of the new frame, and build a fresh 9-byte header
									// around it.
									send_data = ((send_data / width) * width); //correct upper limit of data
									temp_packetList = new byte[send_data + 9];						
									Array.Copy (packetList, source_index, temp_packetList, 9, send_data);
									temp_packetList [0] = 0xF1;
									temp_packetList [1] = (byte)fileType;
									// A sub-record is addressed as RecordNumber × 10000 + chunk
									// number, written as four BCD bytes. For example, record 12,
									// chunk 1 becomes 120001, the same scheme DeleteRecord and
									// GetRecord use.
									hData = this.IntToBCD (((supportedFile.RecordNumber * 10000) + current_subnumber), 4);
									temp_packetList [2] = hData [0];
									temp_packetList [3] = hData [1];
									temp_packetList [4] = hData [2];
									temp_packetList [5] = hData [3];
									hData = this.IntToHexBigEndian (send_data + 7, 2); //Calculate data frame length in BigEndian order.
									temp_packetList [6] = hData [0];
									temp_packetList [7] = hData [1];
									temp_packetList [8] = width;
									// Only data bytes are consumed here, because this chunk's
									// header was built rather than copied.
									source_index += send_data;
									packetIndex -= send_data;						
									this.SendAndReceiveBytes (temp_packetList, send_data + 9);
								}
								// The next chunk takes at most 2016 bytes. The loop ends once no
								// bytes remain. Trace: width 16 and packetIndex 3209 (9 + 3200
								// data). The first frame is 2025 bytes, leaving 1184. The second
								// frame carries 1184 bytes as sub-record 1, leaving 0, and the
								// loop stops.
								if (packetIndex > 2016) {
									send_data = 2016;
								} else {
									send_data = packetIndex;
								}							
								current_subnumber++;
							} while (send_data > 0);
						} else {
							// A short image goes out as one frame exactly as encoded. Its reply is
							// not examined.
							this.SendAndReceiveBytes (packetList, packetIndex);
						}
					} else {
						this.WriteRecordFrame (supportedFile, packetList, packetIndex);
					}
				} catch (YapDigiDeviceConnectionFailedException) {
					// Connection failures from any step of the write are reported as the SM-TCP
					// connection exception carrying this device's name.
					throw new YapDigiSMTCPConnectionFailedException (this.DeviceName);
				}
			}
		}

		/// <summary>
		/// Sends one encoded write frame (0xF1, file-type code, record) and checks the reply.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected void WriteRecordFrame (YapDigiAbstractFile supportedFile, byte[] packetList, int packetIndex)
		{
			try {
				// The reply is read from ReceivedBuffer after the exchange. Only its first byte
				// and length are checked.
				this.SendAndReceiveBytes (packetList, packetIndex);
				// A leading 0xE1, or a reply that is just one zero byte, is a write error naming
				// the file class and record number.
				if (this.ReceivedBuffer [0] == 0xE1 || (this.ReceivedBuffer.Count == 1 && this.ReceivedBuffer [0] == 0)) {
					throw new YapDigiSMTCPWriteErrorException (this.DeviceName, supportedFile.GetType ().Name, supportedFile.RecordNumber);
				} else if (this.ReceivedBuffer [0] == 0xE3) {
					throw new YapDigiSMTCPOutOfMemoryException (this.DeviceName, supportedFile.GetType().Name, supportedFile.RecordNumber);
				}
			} catch (YapDigiDeviceConnectionFailedException) {
				throw new YapDigiSMTCPConnectionFailedException (this.DeviceName);
			}
		}

		/// <summary>
		/// Send the all record on packetList.
		/// </summary>
		/// <param name='supportedFileList'>
		/// Supported file list.
		/// </param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public override void SendAllRecords (List<YapDigiAbstractFile> supportedFileList)
		{
			// Records are sent one at a time in list order through SendRecord. The first exception
			// stops the loop, and records sent before it stay on the device.
			supportedFileList.ForEach (j => SendRecord (j));
		}

		/// <summary>
		/// Deletes the record base on record number and Yap supported device file type.
		/// </summary>
		/// <param name='recordNumber'>
		/// Record number.
		/// </param>
		/// <param name='supportedFileType'>
		/// Yap supported file type.
		/// </param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public override void DeleteRecord (int recordNumber, YapDeviceSupportedFileTypes supportedFileType)
		{
			// The switch only translates the type code. Types missing from it, such as
			// DiagnosticFile, ScaleDataFile and SpecificationFile (which GetRecord can read), fall
			// to the default and are rejected.
			var fileType = YapDigiSMTCPSupportedFileTypes.Unknown;
			switch (supportedFileType) {
			case YapDeviceSupportedFileTypes.AdvertisementFile:
				fileType = YapDigiSMTCPSupportedFileTypes.AdvertisementFile;
				break;				
			case YapDeviceSupportedFileTypes.AllergenFile:
				fileType = YapDigiSMTCPSupportedFileTypes.AllergenFile;
				break;				
			case YapDeviceSupportedFileTypes.ClerkFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ClerkFile;
				break;				
			case YapDeviceSupportedFileTypes.ClerkTotalFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ClerkTotalFile;
				break;				
			case YapDeviceSupportedFileTypes.CountryFile:
				fileType = YapDigiSMTCPSupportedFileTypes.CountryFile;
				break;				
			case YapDeviceSupportedFileTypes.CuttingHallFile:
				fileType = YapDigiSMTCPSupportedFileTypes.CuttingHallFile;
				break;				
			case YapDeviceSupportedFileTypes.DepartmentFile:
				fileType = YapDigiSMTCPSupportedFileTypes.DepartmentFile;
				break;				
			case YapDeviceSupportedFileTypes.DepartmentTotalFile:
				fileType = YapDigiSMTCPSupportedFileTypes.DepartmentTotalFile;
				break;				
			case YapDeviceSupportedFileTypes.FlexiBarcodeFile:
				fileType = YapDigiSMTCPSupportedFileTypes.FlexiBarcodeFile;
				break;				
			case YapDeviceSupportedFileTypes.ImageFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ImageFile;
				break;				
			case YapDeviceSupportedFileTypes.IngredientFile:
				fileType = YapDigiSMTCPSupportedFileTypes.IngredientFile;

				break;				
			case YapDeviceSupportedFileTypes.LogoFile:
				fileType = YapDigiSMTCPSupportedFileTypes.LogoFile;
				break;				
			case YapDeviceSupportedFileTypes.MainGroupFile:
				fileType = YapDigiSMTCPSupportedFileTypes.MainGroupFile;
				break;				
			case YapDeviceSupportedFileTypes.MainGroupTotalFile:
				fileType = YapDigiSMTCPSupportedFileTypes.MainGroupTotalFile;
				break;				
			case YapDeviceSupportedFileTypes.PasswordFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PasswordFile;
				break;				
			case YapDeviceSupportedFileTypes.PLUFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PLUFile;
				break;				
			case YapDeviceSupportedFileTypes.PLUTotalFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PLUTotalFile;
				break;				
			case YapDeviceSupportedFileTypes.PLUTransactionFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PLUTransactionFile;
				break;				
			case YapDeviceSupportedFileTypes.PresetKeyFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PresetKeyFile;
				break;				
			case YapDeviceSupportedFileTypes.PrintFormatFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PrintFormatFile;
				break;				
			case YapDeviceSupportedFileTypes.ProductionPlaceFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ProductionPlaceFile;
				break;			
			case YapDeviceSupportedFileTypes.TotalReceiptBufferFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TotalReceiptBufferFile;
				break;				
			case YapDeviceSupportedFileTypes.ScrollingMessageFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ScrollingMessageFile;
				break;				
			case YapDeviceSupportedFileTypes.ScrollSequenceFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ScrollSequenceFile;
				break;				
			case YapDeviceSupportedFileTypes.ShopNameFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ShopNameFile;
				break;				
			case YapDeviceSupportedFileTypes.SlaughterhouseFile:
				fileType = YapDigiSMTCPSupportedFileTypes.SlaughterhouseFile;
				break;				
			case YapDeviceSupportedFileTypes.SpecialMessageFile:
				fileType = YapDigiSMTCPSupportedFileTypes.SpecialMessageFile;
				break;				
			case YapDeviceSupportedFileTypes.SystemFile:
				fileType = YapDigiSMTCPSupportedFileTypes.SystemFile;
				break;				
			case YapDeviceSupportedFileTypes.TextFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TextFile;
				break;				
			case YapDeviceSupportedFileTypes.TraceabilityBreedFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TraceabilityBreedFile;
				break;				
			case YapDeviceSupportedFileTypes.TraceabilityCategoryFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TraceabilityCategoryFile;
				break;				
			case YapDeviceSupportedFileTypes.TraceabilityFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TraceabilityFile;
				break;				
			case YapDeviceSupportedFileTypes.TraceabilityKindFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TraceabilityKindFile;
				break;				
			case YapDeviceSupportedFileTypes.TrayFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TrayFile;
				break;
			default:
				// An unmapped type throws before any frame is sent.
				throw new YapDigiSMTCPFileNotSupportedException (this.DeviceName, supportedFileType.ToString ());
			}
			try {
				// Images are deleted one sub-record at a time, because SendRecord may have stored
				// them as several numbered chunks.
				if (fileType == YapDigiSMTCPSupportedFileTypes.ImageFile) {
					var count = 0;
					do {
						// Each pass sends a 6-byte 0xF3 frame for sub-record recordNumber × 10000
						// + count. For example, record 7 gives 70000, 70001 and so on.
						var packetList = new byte[6];
						var packetIndex = 0;
						packetList [packetIndex++] = 0xF3;
						packetList [packetIndex++] = (byte)fileType;
						var bRecordNumber = this.IntToBCD (((recordNumber * 10000) + count), 4);
						packetList [packetIndex++] = bRecordNumber [0];
						packetList [packetIndex++] = bRecordNumber [1];
						packetList [packetIndex++] = bRecordNumber [2];
						packetList [packetIndex++] = bRecordNumber [3];
						this.SendAndReceiveBytes (packetList, packetIndex);
						// A reply of 0xE1, a single zero byte or 0xE2 ends the image delete
						// without an exception. An image with nothing to delete is therefore not
						// an error here, unlike the other types.
						if (this.ReceivedBuffer [0] == 0xE1 || (this.ReceivedBuffer.Count == 1 && this.ReceivedBuffer [0] == 0)) {
							break;
						} else if (this.ReceivedBuffer [0] == 0xE2) {
							break;
						}
						// Any other reply counts as one sub-record deleted, so the next pass moves
						// on to the following sub-number.
						count++;
					} while (true);
				} else {
					// Non-image types send a single delete frame, and that helper turns the reply
					// into exceptions.
					this.DeleteRecordOfType (recordNumber, (byte)fileType, supportedFileType);
				}
			} catch (YapDigiDeviceConnectionFailedException) {
				// Only connection failures are translated here. Delete and no-data exceptions from
				// the helper pass through unchanged.
				throw new YapDigiSMTCPConnectionFailedException (this.DeviceName);
			} 
		}

		/// <summary>
		/// Deletes one record of the given file-type code (0xF3 frame).
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected void DeleteRecordOfType (int recordNumber, byte fileType, YapDeviceSupportedFileTypes supportedFileType)
		{
			try {
				// The record number is sent as-is, in BCD, without the × 10000 sub-record scheme
				// used for images.
				this.SendRecordFrame (0xF3, fileType, recordNumber);
				// 0xE1 means the device refused the delete.
				if (this.ReceivedBuffer [0] == 0xE1) {
					throw new YapDigiSMTCPDeleteErrorException (this.DeviceName, supportedFileType.ToString (), recordNumber);
				} else if (this.ReceivedBuffer [0] == 0xE2 || (this.ReceivedBuffer.Count == 1 && this.ReceivedBuffer [0] == 0)) {
					throw new YapDigiSMTCPNoDataException (this.DeviceName, supportedFileType.ToString (), recordNumber);
				}
			} catch (YapDigiDeviceConnectionFailedException) {
				throw new YapDigiSMTCPConnectionFailedException (this.DeviceName);
			} 
		}
        
		/// <summary>
		/// Deletes all record.
		/// </summary>
		/// <param name='supportedFileType'>
		/// Yap supported file type.
		/// </param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public override void DeleteAllRecords (YapDeviceSupportedFileTypes supportedFileType)
		{
			// This uses the same type table as DeleteRecord, so the same types are rejected.
			var fileType = YapDigiSMTCPSupportedFileTypes.Unknown;
			switch (supportedFileType) {
			case YapDeviceSupportedFileTypes.AdvertisementFile:
				fileType = YapDigiSMTCPSupportedFileTypes.AdvertisementFile;
				break;				
			case YapDeviceSupportedFileTypes.AllergenFile:
				fileType = YapDigiSMTCPSupportedFileTypes.AllergenFile;
				break;				
			case YapDeviceSupportedFileTypes.ClerkFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ClerkFile;
				break;				
			case YapDeviceSupportedFileTypes.ClerkTotalFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ClerkTotalFile;
				break;				
			case YapDeviceSupportedFileTypes.CountryFile:
				fileType = YapDigiSMTCPSupportedFileTypes.CountryFile;
				break;				
			case YapDeviceSupportedFileTypes.CuttingHallFile:
				fileType = YapDigiSMTCPSupportedFileTypes.CuttingHallFile;
				break;				
			case YapDeviceSupportedFileTypes.DepartmentFile:
				fileType = YapDigiSMTCPSupportedFileTypes.DepartmentFile;
				break;				
			case YapDeviceSupportedFileTypes.DepartmentTotalFile:
				fileType = YapDigiSMTCPSupportedFileTypes.DepartmentTotalFile;
				break;				
			case YapDeviceSupportedFileTypes.FlexiBarcodeFile:
				fileType = YapDigiSMTCPSupportedFileTypes.FlexiBarcodeFile;
				break;				
			case YapDeviceSupportedFileTypes.ImageFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ImageFile;
				break;				
			case YapDeviceSupportedFileTypes.IngredientFile:
				fileType = YapDigiSMTCPSupportedFileTypes.IngredientFile;

				break;				
			case YapDeviceSupportedFileTypes.LogoFile:
				fileType = YapDigiSMTCPSupportedFileTypes.LogoFile;
				break;				
			case YapDeviceSupportedFileTypes.MainGroupFile:
				fileType = YapDigiSMTCPSupportedFileTypes.MainGroupFile;
				break;				
			case YapDeviceSupportedFileTypes.MainGroupTotalFile:
				fileType = YapDigiSMTCPSupportedFileTypes.MainGroupTotalFile;
				break;				
			case YapDeviceSupportedFileTypes.PasswordFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PasswordFile;
				break;				
			case YapDeviceSupportedFileTypes.PLUFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PLUFile;
				break;				
			case YapDeviceSupportedFileTypes.PLUTotalFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PLUTotalFile;
				break;				
			case YapDeviceSupportedFileTypes.PLUTransactionFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PLUTransactionFile;
				break;				
			case YapDeviceSupportedFileTypes.PresetKeyFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PresetKeyFile;
				break;				
			case YapDeviceSupportedFileTypes.PrintFormatFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PrintFormatFile;
				break;				
			case YapDeviceSupportedFileTypes.ProductionPlaceFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ProductionPlaceFile;
				break;			
			case YapDeviceSupportedFileTypes.TotalReceiptBufferFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TotalReceiptBufferFile;
				break;				
			case YapDeviceSupportedFileTypes.ScrollingMessageFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ScrollingMessageFile;
				break;				
			case YapDeviceSupportedFileTypes.ScrollSequenceFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ScrollSequenceFile;
				break;				
			case YapDeviceSupportedFileTypes.ShopNameFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ShopNameFile;
				break;				
			case YapDeviceSupportedFileTypes.SlaughterhouseFile:
				fileType = YapDigiSMTCPSupportedFileTypes.SlaughterhouseFile;
				break;				
			case YapDeviceSupportedFileTypes.SpecialMessageFile:
				fileType = YapDigiSMTCPSupportedFileTypes.SpecialMessageFile;
				break;				
			case YapDeviceSupportedFileTypes.SystemFile:
				fileType = YapDigiSMTCPSupportedFileTypes.SystemFile;
				break;				
			case YapDeviceSupportedFileTypes.TextFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TextFile;
				break;				
			case YapDeviceSupportedFileTypes.TraceabilityBreedFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TraceabilityBreedFile;
				break;				
			case YapDeviceSupportedFileTypes.TraceabilityCategoryFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TraceabilityCategoryFile;
				break;				
			case YapDeviceSupportedFileTypes.TraceabilityFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TraceabilityFile;
				break;				
			case YapDeviceSupportedFileTypes.TraceabilityKindFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TraceabilityKindFile;
				break;				
			case YapDeviceSupportedFileTypes.TrayFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TrayFile;
				break;
			default:
				throw new YapDigiSMTCPFileNotSupportedException (this.DeviceName, supportedFileType.ToString ());
			}
			// The call sits outside any try block, but the helper translates connection failures
			// itself.
			this.DeleteAllRecordsOfType ((byte)fileType, supportedFileType);
		}

		/// <summary>
		/// Deletes every record of the given file-type code (0xF2 frame).
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected void DeleteAllRecordsOfType (byte fileType, YapDeviceSupportedFileTypes supportedFileType)
		{
			// The delete-all frame is only two bytes, the 0xF2 command and the type code, with no
			// record number.
			var packetList2 = new byte[2];
			var packetIndex2 = 0;
			packetList2 [packetIndex2++] = 0xF2;
			packetList2 [packetIndex2++] = fileType;
			try {
				this.SendAndReceiveBytes (packetList2, packetIndex2);
				// Only 0xE1 is treated as an error. Every other reply, including ones that other
				// methods read as "no data", counts as success, so clearing an empty file does not
				// throw.
				if (this.ReceivedBuffer [0] == 0xE1) {
					throw new YapDigiSMTCPDeleteErrorException (this.DeviceName, supportedFileType.ToString());
				}
			} catch (YapDigiDeviceConnectionFailedException) {
				throw new YapDigiSMTCPConnectionFailedException (this.DeviceName);
			} 
		}
        
		/// <summary>
		/// Get the record base on record number and Yap supported device file type.
		/// </summary>
		/// <param name='recordNumber'>
		/// Record number.
		/// </param>
		/// <param name='supportedFileType'>
		/// Yap supported file type.
		/// </param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public override YapDigiAbstractFile GetRecord (int recordNumber, YapDeviceSupportedFileTypes supportedFileType)
		{
			// Each branch sets the type code and replaces the shared DecodeJob field.
			// GetRecordOfType and the image loop below rely on that field, so it must be assigned
			// before either runs.
			var fileType = YapDigiSMTCPSupportedFileTypes.Unknown;
			switch (supportedFileType) {
			case YapDeviceSupportedFileTypes.AdvertisementFile:
				fileType = YapDigiSMTCPSupportedFileTypes.AdvertisementFile;
				this.DecodeJob = new Synenia.AdvertisementDecoding.AdvertisementDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.AllergenFile:
				fileType = YapDigiSMTCPSupportedFileTypes.AllergenFile;
				this.DecodeJob = new Synenia.AllergenDecoding.AllergenDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.ClerkFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ClerkFile;
				this.DecodeJob = new App.Jobs.ClerkDecode.ClerkDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.ClerkTotalFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ClerkTotalFile;
				this.DecodeJob = new YapDigi.ClerkTotals.ClerkTotalDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.CountryFile:
				fileType = YapDigiSMTCPSupportedFileTypes.CountryFile;
				this.DecodeJob = new App.Jobs.SmtcpCountryDecode.CountryDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.CuttingHallFile:
				fileType = YapDigiSMTCPSupportedFileTypes.CuttingHallFile;
				this.DecodeJob = new SmtcpCuttingHallDecoding.CuttingHallDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.DepartmentFile:
				fileType = YapDigiSMTCPSupportedFileTypes.DepartmentFile;
				this.DecodeJob = new YapDigiDepartmentJobs.DepartmentDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.DepartmentTotalFile:
				fileType = YapDigiSMTCPSupportedFileTypes.DepartmentTotalFile;
				this.DecodeJob = new App.Jobs.DepartmentTotalDecode.DepartmentTotalDecodeJob (this);
				break;				
			// Diagnostic, scale-data and specification files appear only in this method's table.
			// GetAllRecords and the delete methods reject them.
			case YapDeviceSupportedFileTypes.DiagnosticFile:
				fileType = YapDigiSMTCPSupportedFileTypes.DiagnosticFile;
				this.DecodeJob = new YapDigi.Diagnostics.DiagnosticDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.FlexiBarcodeFile:
				fileType = YapDigiSMTCPSupportedFileTypes.FlexiBarcodeFile;
				this.DecodeJob = new App.Jobs.FlexiBarcodeDecode.FlexiBarcodeDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.ImageFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ImageFile;
				this.DecodeJob = new SmtcpImageDecoding.ImageDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.IngredientFile:
				fileType = YapDigiSMTCPSupportedFileTypes.IngredientFile;
				this.DecodeJob = new SmtcpIngredientDecoding.IngredientDecodeJob (this);

				break;				
			case YapDeviceSupportedFileTypes.LogoFile:
				fileType = YapDigiSMTCPSupportedFileTypes.LogoFile;
				this.DecodeJob = new LogoDecoding.LogoDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.MainGroupFile:
				fileType = YapDigiSMTCPSupportedFileTypes.MainGroupFile;
				this.DecodeJob = new MainGroupDecoding.MainGroupDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.MainGroupTotalFile:
				fileType = YapDigiSMTCPSupportedFileTypes.MainGroupTotalFile;
				this.DecodeJob = new MainGroupTotalDecoding.MainGroupTotalDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.PasswordFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PasswordFile;
				this.DecodeJob = new SmtcpPasswordDecoding.PasswordDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.PLUFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PLUFile;
				this.DecodeJob = new PluFileDecoding.SmtcpPluDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.PLUTotalFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PLUTotalFile;
				this.DecodeJob = new PluTotalDecoding.PluTotalDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.PLUTransactionFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PLUTransactionFile;
				this.DecodeJob = new PluTransactionJobs.PluTransactionDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.PresetKeyFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PresetKeyFile;
				this.DecodeJob = new PresetKeyDecoding.PresetKeyDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.PrintFormatFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PrintFormatFile;
				this.DecodeJob = new SmtcpPrintFormatDecoding.PrintFormatDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.ProductionPlaceFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ProductionPlaceFile;
				this.DecodeJob = new SmtcpProductionPlaceDecoding.ProductionPlaceDecodeJob (this);
				break;			
			case YapDeviceSupportedFileTypes.TotalReceiptBufferFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TotalReceiptBufferFile;
				this.DecodeJob = new TotalReceiptDecoding.TotalReceiptDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.ScaleDataFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ScaleDataFile;
				this.DecodeJob = new ScaleDataDecoding.ScaleDataDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.ScrollingMessageFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ScrollingMessageFile;
				this.DecodeJob = new ScrollingMessageDecoding.ScrollingMessageDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.ScrollSequenceFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ScrollSequenceFile;
				this.DecodeJob = new ScrollSequenceDecodeJobs.ScrollSequenceDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.ShopNameFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ShopNameFile;
				this.DecodeJob = new ShopNameDecodeJobs.ShopNameDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.SlaughterhouseFile:
				fileType = YapDigiSMTCPSupportedFileTypes.SlaughterhouseFile;
				this.DecodeJob = new SlaughterhouseDecodeJobs.SlaughterhouseDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.SpecialMessageFile:
				fileType = YapDigiSMTCPSupportedFileTypes.SpecialMessageFile;
				this.DecodeJob = new SpecialMessageDecodeJobs.SpecialMessageDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.SpecificationFile:
				fileType = YapDigiSMTCPSupportedFileTypes.SpecificationFile;
				this.DecodeJob = new App.SpecDecoding.SpecificationDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.SystemFile:
				fileType = YapDigiSMTCPSupportedFileTypes.SystemFile;
				this.DecodeJob = new SystemFileDecoding.SystemFileDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.TextFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TextFile;
				this.DecodeJob = new TextFileDecoding.TextFileDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.TraceabilityBreedFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TraceabilityBreedFile;
				this.DecodeJob = new BreedDecodeJobs.BreedDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.TraceabilityCategoryFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TraceabilityCategoryFile;
				this.DecodeJob = new CategoryDecodeJobs.CategoryDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.TraceabilityFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TraceabilityFile;
				this.DecodeJob = new TraceabilityDecodeJobs.TraceabilityDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.TraceabilityKindFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TraceabilityKindFile;
				this.DecodeJob = new KindDecodeJobs.KindDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.TrayFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TrayFile;
				this.DecodeJob = new TrayDecodeJobs.TrayDecodeJob (this);
				break;
			default:
				// An unmapped type throws before DecodeJob is used. A DecodeJob already set by an
				// earlier call stays in place.
				throw new YapDigiSMTCPFileNotSupportedException (this.DeviceName, supportedFileType.ToString ());
			}
			try {
				// An image is read as consecutive sub-records recordNumber × 10000 + count,
				// starting at count 0, until the device reports an error or no data.
				if (fileType == YapDigiSMTCPSupportedFileTypes.ImageFile) {
					var count = 0;
					var imageList = new List<YapDigiImageFile> ();
					do {
						var packetList = new byte[6];
						var packetIndex = 0;
						packetList [packetIndex++] = 0xF0;
						packetList [packetIndex++] = (byte)fileType;
						var bRecordNumber = this.IntToBCD (((recordNumber * 10000) + count), 4);
						packetList [packetIndex++] = bRecordNumber [0];
						packetList [packetIndex++] = bRecordNumber [1];
						packetList [packetIndex++] = bRecordNumber [2];
						packetList [packetIndex++] = bRecordNumber [3];
						this.SendAndReceiveBytes (packetList, packetIndex);
						// A leading 0xE0 or a lone zero byte ends the read. On the first
						// sub-record it becomes a read error; later it just means the image is
						// complete.
						if (this.ReceivedBuffer [0] == 0xE0 || (this.ReceivedBuffer.Count == 1 && this.ReceivedBuffer [0] == 0)) {
							if (count == 0) {
								throw new YapDigiSMTCPReadErrorException (this.DeviceName, supportedFileType.ToString (), recordNumber);
							}
							break;
						} else if (this.ReceivedBuffer [0] == 0xE2) {
							if (count == 0) {
								throw new YapDigiSMTCPNoDataException (this.DeviceName, supportedFileType.ToString (), recordNumber);
							}
							break;
						}
						// Each chunk is decoded on its own, and the result is kept only through
						// the cast to YapDigiImageFile.
						var data = this.DecodeJob.ProcessJob (this.ReceivedBuffer.ToArray ());
						imageList.Add (data as YapDigiImageFile);
						count++;
					} while (true);
					// Combine all images into one image then return.
					if (imageList.Count > 1) {
						// The stitched bitmap is as tall as the sum of all chunk heights and as
						// wide as the first chunk.
						var sumHeight = 0;
						imageList.ForEach (image => sumHeight += image.ImageData.Height);
						// Chunks are stacked in descending ImageSubNumber order, highest at the
						// top. For example, sub-numbers 0, 1 and 2 with heights 40, 40 and 20 give
						// a 100-pixel image: sub 2 at y = 0, sub 1 at y = 20, sub 0 at y = 60.
						var appendedImage = imageList.OrderByDescending (image => image.ImageSubNumber).ToList ();
						Bitmap resultBitmap = null;
						Graphics resultGraphics = null;
						resultBitmap = new Bitmap (imageList [0].ImageData.Width, sumHeight);
						resultGraphics = Graphics.FromImage ((Image)resultBitmap);
						// The canvas is cleared to white before any chunk is drawn, so any area a
						// narrower chunk leaves uncovered stays white.
						resultGraphics.Clear (Color.White);
						var height = 0;
						appendedImage.ForEach (image => {
							// A clone of each chunk bitmap is drawn, and height advances by that
							// chunk's height so the next one starts directly below it.
							resultGraphics.DrawImage ((Bitmap)image.ImageData.Clone (), new Point (0, height));
							height += image.ImageData.Height;
						});
						resultGraphics.Dispose ();
						// The returned file carries only the first chunk's ImageNumber and a clone
						// of the stitched bitmap. The working bitmap is disposed right after.
						var resultData = new YapDigiImageFile () { ImageNumber = imageList [0].ImageNumber, ImageData = (Bitmap)resultBitmap.Clone () };
						resultBitmap.Dispose ();
						return resultData;
					}
					// A single-chunk image is returned as it was decoded, without being redrawn.
					return imageList [0];
				} else {
					// Non-image types make one read request through the DecodeJob chosen above.
					return this.GetRecordOfType (recordNumber, (byte)fileType, supportedFileType);
				}
			} catch (YapDigiDeviceConnectionFailedException) {
				throw new YapDigiSMTCPConnectionFailedException (this.DeviceName);
			} 
		}

		/// <summary>
		/// Reads one record of the given file-type code (0xF0 frame) with the current DecodeJob.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected YapDigiAbstractFile GetRecordOfType (int recordNumber, byte fileType, YapDeviceSupportedFileTypes supportedFileType)
		{
			try {
				// The record number is sent directly in BCD in a 0xF0 frame.
				this.SendRecordFrame (0xF0, fileType, recordNumber);
				// The no-data check comes first, so 0xE2 or a lone zero byte gives
				// YapDigiSMTCPNoDataException. 0xE0 gives a read error.
				if (this.ReceivedBuffer [0] == 0xE2 || (this.ReceivedBuffer.Count == 1 && this.ReceivedBuffer [0] == 0)) {
					throw new YapDigiSMTCPNoDataException (this.DeviceName, supportedFileType.ToString (), recordNumber);
				} else if (this.ReceivedBuffer [0] == 0xE0) {
					throw new YapDigiSMTCPReadErrorException (this.DeviceName, supportedFileType.ToString (), recordNumber);
				}
				// Any other reply is passed whole to the current DecodeJob, and its result is
				// returned without a null check.
				return this.DecodeJob.ProcessJob (this.ReceivedBuffer.ToArray ());
			} catch (YapDigiDeviceConnectionFailedException) {
				throw new YapDigiSMTCPConnectionFailedException (this.DeviceName);
			} 
		}

		/// <summary>
		/// Gets all record.
		/// </summary>
		/// <param name='supportedFileType'>
		/// Yap supported file type.
		/// </param>
		[MethodImpl (MethodImplOptions.NoInlining)]
		public override List<YapDigiAbstractFile> GetAllRecords (YapDeviceSupportedFileTypes supportedFileType)
		{
			// This table matches GetRecord except that diagnostic, scale-data and specification
			// files are missing, so those types are rejected here.
			var fileType = YapDigiSMTCPSupportedFileTypes.Unknown;
			switch (supportedFileType) {
			case YapDeviceSupportedFileTypes.AdvertisementFile:
				fileType = YapDigiSMTCPSupportedFileTypes.AdvertisementFile;
				this.DecodeJob = new Synenia.AdvertisementDecoding.AdvertisementDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.AllergenFile:
				fileType = YapDigiSMTCPSupportedFileTypes.AllergenFile;
				this.DecodeJob = new Synenia.AllergenDecoding.AllergenDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.ClerkFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ClerkFile;
				this.DecodeJob = new App.Jobs.ClerkDecode.ClerkDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.ClerkTotalFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ClerkTotalFile;
				this.DecodeJob = new YapDigi.ClerkTotals.ClerkTotalDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.CountryFile:
				fileType = YapDigiSMTCPSupportedFileTypes.CountryFile;
				this.DecodeJob = new App.Jobs.SmtcpCountryDecode.CountryDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.CuttingHallFile:
				fileType = YapDigiSMTCPSupportedFileTypes.CuttingHallFile;
				this.DecodeJob = new SmtcpCuttingHallDecoding.CuttingHallDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.DepartmentFile:
				fileType = YapDigiSMTCPSupportedFileTypes.DepartmentFile;
				this.DecodeJob = new YapDigiDepartmentJobs.DepartmentDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.DepartmentTotalFile:
				fileType = YapDigiSMTCPSupportedFileTypes.DepartmentTotalFile;
				this.DecodeJob = new App.Jobs.DepartmentTotalDecode.DepartmentTotalDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.FlexiBarcodeFile:
				fileType = YapDigiSMTCPSupportedFileTypes.FlexiBarcodeFile;
				this.DecodeJob = new App.Jobs.FlexiBarcodeDecode.FlexiBarcodeDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.ImageFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ImageFile;
				this.DecodeJob = new SmtcpImageDecoding.ImageDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.IngredientFile:
				fileType = YapDigiSMTCPSupportedFileTypes.IngredientFile;
				this.DecodeJob = new SmtcpIngredientDecoding.IngredientDecodeJob (this);

				break;				
			case YapDeviceSupportedFileTypes.LogoFile:
				fileType = YapDigiSMTCPSupportedFileTypes.LogoFile;
				this.DecodeJob = new LogoDecoding.LogoDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.MainGroupFile:
				fileType = YapDigiSMTCPSupportedFileTypes.MainGroupFile;
				this.DecodeJob = new MainGroupDecoding.MainGroupDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.MainGroupTotalFile:
				fileType = YapDigiSMTCPSupportedFileTypes.MainGroupTotalFile;
				this.DecodeJob = new MainGroupTotalDecoding.MainGroupTotalDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.PasswordFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PasswordFile;
				this.DecodeJob = new SmtcpPasswordDecoding.PasswordDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.PLUFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PLUFile;
				this.DecodeJob = new PluFileDecoding.SmtcpPluDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.PLUTotalFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PLUTotalFile;
				this.DecodeJob = new PluTotalDecoding.PluTotalDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.PLUTransactionFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PLUTransactionFile;
				this.DecodeJob = new PluTransactionJobs.PluTransactionDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.PresetKeyFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PresetKeyFile;
				this.DecodeJob = new PresetKeyDecoding.PresetKeyDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.PrintFormatFile:
				fileType = YapDigiSMTCPSupportedFileTypes.PrintFormatFile;
				this.DecodeJob = new SmtcpPrintFormatDecoding.PrintFormatDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.ProductionPlaceFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ProductionPlaceFile;
				this.DecodeJob = new SmtcpProductionPlaceDecoding.ProductionPlaceDecodeJob (this);
				break;			
			case YapDeviceSupportedFileTypes.TotalReceiptBufferFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TotalReceiptBufferFile;
				this.DecodeJob = new TotalReceiptDecoding.TotalReceiptDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.ScrollingMessageFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ScrollingMessageFile;
				this.DecodeJob = new ScrollingMessageDecoding.ScrollingMessageDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.ScrollSequenceFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ScrollSequenceFile;
				this.DecodeJob = new ScrollSequenceDecodeJobs.ScrollSequenceDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.ShopNameFile:
				fileType = YapDigiSMTCPSupportedFileTypes.ShopNameFile;
				this.DecodeJob = new ShopNameDecodeJobs.ShopNameDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.SlaughterhouseFile:
				fileType = YapDigiSMTCPSupportedFileTypes.SlaughterhouseFile;
				this.DecodeJob = new SlaughterhouseDecodeJobs.SlaughterhouseDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.SpecialMessageFile:
				fileType = YapDigiSMTCPSupportedFileTypes.SpecialMessageFile;
				this.DecodeJob = new SpecialMessageDecodeJobs.SpecialMessageDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.SpecificationFile:
				fileType = YapDigiSMTCPSupportedFileTypes.SpecificationFile;
				this.DecodeJob = new App.SpecDecoding.SpecificationDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.SystemFile:
				fileType = YapDigiSMTCPSupportedFileTypes.SystemFile;
				this.DecodeJob = new SystemFileDecoding.SystemFileDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.TextFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TextFile;
				this.DecodeJob = new TextFileDecoding.TextFileDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.TraceabilityBreedFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TraceabilityBreedFile;
				this.DecodeJob = new BreedDecodeJobs.BreedDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.TraceabilityCategoryFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TraceabilityCategoryFile;
				this.DecodeJob = new CategoryDecodeJobs.CategoryDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.TraceabilityFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TraceabilityFile;
				this.DecodeJob = new TraceabilityDecodeJobs.TraceabilityDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.TraceabilityKindFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TraceabilityKindFile;
				this.DecodeJob = new KindDecodeJobs.KindDecodeJob (this);
				break;				
			case YapDeviceSupportedFileTypes.TrayFile:
				fileType = YapDigiSMTCPSupportedFileTypes.TrayFile;
				this.DecodeJob = new TrayDecodeJobs.TrayDecodeJob (this);
				break;
			default:
				throw new YapDigiSMTCPFileNotSupportedException (this.DeviceName, supportedFileType.ToString ());
			}
			var supportedFileRecords = new List<YapDigiAbstractFile> ();
			// ReceivedBuffer is seeded with four zero bytes because ReadNextRecord copies the
			// first four bytes of the last reply as its cursor. The first request therefore
			// carries 00 00 00 00.
			this.ReceivedBuffer = new List<byte> { (byte)0x00, (byte)0x00, (byte)0x00, (byte)0x00 };
			try {
				// Each pass asks for the record after the cursor. The reply becomes both the
				// decoded record and the cursor for the next request.
				do {
					this.ReadNextRecord ((byte)fileType);
					// 0xE0 stops the whole listing with a read error, and records already read are
					// dropped. 0xE2 or a single zero byte ends the loop normally.
					if (this.ReceivedBuffer [0] == 0xE0) {
						throw new YapDigiSMTCPReadErrorException (this.DeviceName, supportedFileType.ToString ());
					} else if (this.ReceivedBuffer [0] == 0xE2 || (this.ReceivedBuffer.Count == 1 && this.ReceivedBuffer [0] == 0)) {
						//do nothing
					} else {
						// The full reply, cursor bytes included, goes to DecodeJob.
						var record = this.DecodeJob.ProcessJob (this.ReceivedBuffer.ToArray ());
						// A null result from the decoder is skipped without ending the listing.
						if (record != null) {
							supportedFileRecords.Add (record);
						}
					}
				} while (this.ReceivedBuffer [0] != 0xE2 && !(this.ReceivedBuffer.Count == 1 && this.ReceivedBuffer [0] == 0));
				// Image chunks come back as separate records, so after the listing they are
				// grouped by image and each group is stitched into one bitmap.
				if (supportedFileType == YapDeviceSupportedFileTypes.ImageFile) {
					// With one record or none, the list is returned as read, and no image is
					// redrawn.
					if (supportedFileRecords.Count > 1) {
						// Grouping compares each chunk's ImageNumber with the previous one. The
						// starting value is taken from the first record's RecordNumber.
						var lastImageNumber = supportedFileRecords [0].RecordNumber;
						var imageGroups = new List<List<YapDigiImageFile>> ();
						var listCount = 0;
						imageGroups.Add (new List<YapDigiImageFile> ());
						foreach (YapDigiImageFile pic in supportedFileRecords) {
							// Only runs of adjacent chunks are merged. ImageNumbers 5, 5, 7, 5
							// give three groups: [5, 5], [7] and [5].
							if (lastImageNumber == pic.ImageNumber) {
								imageGroups [listCount].Add (pic);
							} else {
								// A change of ImageNumber opens a new group, and listCount tracks
								// the index of the group being filled.
								listCount++;
								imageGroups.Add (new List<YapDigiImageFile> ());
								imageGroups [listCount].Add (pic);
							}
							lastImageNumber = pic.ImageNumber;
						}
						// The chunk records are removed and replaced by one stitched image per
						// group, in the order the groups were found.
						supportedFileRecords.Clear ();
						// Combine all images into one image then return.
						imageGroups.ForEach (delegate(List<YapDigiImageFile> imageList) {						
							// Every group, even one with a single chunk, is redrawn with the same
							// method GetRecord uses: total height, width of the first chunk, white
							// background and descending ImageSubNumber from the top down.
							var sumHeight = 0;
							Bitmap resultBitmap = null;
							Graphics resultGraphics = null;
							imageList.ForEach (image => sumHeight += image.ImageData.Height);
							var appendedImage = imageList.OrderByDescending (image => image.ImageSubNumber).ToList ();
							resultBitmap = new Bitmap (imageList [0].ImageData.Width, sumHeight);
							resultGraphics = Graphics.FromImage ((Image)resultBitmap);
							resultGraphics.Clear (Color.White);
							var height = 0;
							appendedImage.ForEach (image => {
								resultGraphics.DrawImage ((Bitmap)image.ImageData.Clone (), new Point (0, height));
								height += image.ImageData.Height;
							});
							resultGraphics.Dispose ();
							var resultData = new YapDigiImageFile () { ImageNumber = imageList [0].ImageNumber, ImageData = (Bitmap)resultBitmap.Clone () };
							resultBitmap.Dispose ();
							// Each stitched image keeps only its group's ImageNumber and the
							// combined bitmap.
							supportedFileRecords.Add (resultData as YapDigiAbstractFile);
						});
					}
				}
				// For non-image types, the list holds the decoded records in the order the device
				// returned them.
				return supportedFileRecords;
			} catch (YapDigiDeviceConnectionFailedException) {
				throw new YapDigiSMTCPConnectionFailedException (this.DeviceName);
			}
		}

		/// <summary>
		/// Sends a frame of command, file-type code and BCD record number.
		/// </summary>
		private void SendRecordFrame (byte command, byte fileType, int recordNumber)
		{
			// Frame layout: command byte, file-type code, then the record number as four BCD
			// bytes, six bytes in all.
			var packetList = new byte[6];
			var packetIndex = 0;
			packetList [packetIndex++] = command;
			packetList [packetIndex++] = fileType;
			var bRecordNumber = this.IntToBCD (recordNumber, 4);
			packetList [packetIndex++] = bRecordNumber [0];
			packetList [packetIndex++] = bRecordNumber [1];
			packetList [packetIndex++] = bRecordNumber [2];
			packetList [packetIndex++] = bRecordNumber [3];
			// No reply checking is done here. Callers read ReceivedBuffer right after this returns
			// and turn its first byte into exceptions.
			this.SendAndReceiveBytes (packetList, packetIndex);
		}

		/// <summary>
		/// Asks for the next record of the given file-type code (0xF7 frame); the first four bytes
		/// of the last reply are the cursor.
		/// </summary>
		[MethodImpl (MethodImplOptions.NoInlining)]
		protected void ReadNextRecord (byte fileType)
		{
			// The 0xF7 frame has the same six-byte shape as SendRecordFrame, but its last four
			// bytes are copied from the previous reply, not built from a record number.
			var packetList = new byte[6];
			var packetIndex = 0;
			packetList [packetIndex++] = 0xF7;
			packetList [packetIndex++] = fileType;
			// ReceivedBuffer must hold at least four bytes when this runs. GetAllRecords makes
			// sure of that by seeding it before the first call.
			packetList [packetIndex++] = this.ReceivedBuffer [0];
			packetList [packetIndex++] = this.ReceivedBuffer [1];
			packetList [packetIndex++] = this.ReceivedBuffer [2];
			packetList [packetIndex++] = this.ReceivedBuffer [3];
			this.SendAndReceiveBytes (packetList, packetIndex);
		}

		#endregion
	}
}

/*
 * Packs a list of pile test parameter records into one flat binary buffer and writes it to a file.
 * The public SaveFile sizes the buffer at 2500 bytes per record. It then calls WriteDataToBytes
 * for each record with a shared running offset, so the records land back to back in list order.
 * The private SaveFile overload writes the whole buffer in one call. The order of writes inside
 * WriteDataToBytes is the file layout, so reordering or resizing any field shifts every later
 * byte.
 */
using System;
using System.IO;
using System.Windows;
using System.Collections.Generic;


namespace GARNOMEX
{
    /// <summary>
    /// PIT-DOS数据文件类
    /// </summary>
    public class CFilePIT_DOS
    {
        /// <summary>
        /// 桩参数列表
        /// </summary>
        public List<PIT_DOSPARAM> lstPIT_DOSPARAMs = new List<PIT_DOSPARAM>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public CFilePIT_DOS()
        {
        }
  
        /// <summary>
        /// 保存文件
        /// </summary>
        /// <param name="filename"></param>
        public bool SaveFile(String filename)
        {
            // The per-record field sizes written below sum to exactly 2500 bytes, so this buffer
            // has no slack; an empty list gives a zero-length buffer and an empty file.
            byte[] databytes = new byte[lstPIT_DOSPARAMs.Count * 2500];
            int offset = 0;
            foreach (var item in lstPIT_DOSPARAMs)
            {
                // offset is passed by ref so each call starts where the previous record ended: the
                // second record begins at 2500, the third at 5000.
                WriteDataToBytes(item, databytes, ref offset);
            }
            return SaveFile(filename, databytes);
        }

        /// <summary>
        /// 写数据
        /// </summary>
        /// <param name="pIT_DOSPARAM"></param>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        private void WriteDataToBytes(PIT_DOSPARAM pIT_DOSPARAM, byte[] buffer, ref int offset)
        {
            // Each string is right-padded with spaces to its slot width before writing; the
            // strings must be non-null, since PadRight is called on them directly.
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.PileInf1.PadRight(8), buffer, offset, 8); //文件头8个字节，8个字节的桩号
            offset += 8;
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.PileIndex.PadRight(8), buffer, offset, 8);
            offset += 8;
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.strDesc.PadRight(8), buffer, offset, 8);
            offset += 8;
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.strInfo.PadRight(8), buffer, offset, 8);
            offset += 8;
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.TestDate.PadRight(8), buffer, offset, 8);
            offset += 8;
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.PileL, buffer, offset);
            offset += 4;
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.PileC, buffer, offset);
            offset += 4;
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.SampleFre, buffer, offset);
            offset += 4;
            // Exactly 1024 samples are written at 2 bytes each, 2048 bytes in all, so Data must
            // hold at least 1024 values; this block spans record bytes 52 to 2099.
            for (int i = 0; i < 1024; i++)
            {
                BitConverterHelper.WriteBytes((int)pIT_DOSPARAM.Data[i], buffer, offset);
                offset += 2;
            }
            // The offset advances by 2 here, giving this value a 2-byte slot in the record.
            BitConverterHelper.WriteBytes((int)pIT_DOSPARAM.TestIndex1, buffer, offset);
            offset += 2;
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.TestParaA, buffer, offset);
            offset += 4;
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.TestParaB, buffer, offset);
            offset += 4;
            BitConverterHelper.WriteBytes((int)pIT_DOSPARAM.T1, buffer, offset);
            offset += 4;
            // Five 20-byte text fields follow, occupying record bytes 2114 to 2213.
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.Company.PadRight(20), buffer, offset, 20);
            offset += 20; 
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.Project.PadRight(20), buffer, offset, 20);
            offset += 20; 
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.PileID.PadRight(20), buffer, offset, 20);
            offset += 20;
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.PileDescription.PadRight(20), buffer, offset, 20);
            offset += 20; 
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.PileInformation.PadRight(20), buffer, offset, 20);
            offset += 20; 
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.TestTime.PadRight(8), buffer, offset, 8);
            offset += 8;
            BitConverterHelper.WriteBytes((int)pIT_DOSPARAM.TestIndex2, buffer, offset);
            offset += 4;
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.TestPara1, buffer, offset);
            offset += 4;
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.TestPara2, buffer, offset);
            offset += 4; 
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.TestPara3, buffer, offset);
            offset += 4;
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.TestPara4, buffer, offset);
            offset += 4; 
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.TestPara5, buffer, offset);
            offset += 4; 
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.TestPara6, buffer, offset);
            offset += 4;
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.TestPara7, buffer, offset);
            offset += 4; 
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.TestPara8, buffer, offset);
            offset += 4; 
            // Backup is written with an explicit 202-byte length and takes record bytes 2258 to
            // 2459.
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.Backup, buffer, offset, 202);
            offset += 202; 
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.fWL, buffer, offset);
            offset += 4; 
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.fWE, buffer, offset);
            offset += 4; 
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.fWS, buffer, offset);
            offset += 4; 
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.fMA, buffer, offset);
            offset += 4; 
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.fMD, buffer, offset);
            offset += 4; 
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.fL0, buffer, offset);
            offset += 4; 
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.fHI, buffer, offset);
            offset += 4; 
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.fPV, buffer, offset);
            offset += 4; 
            BitConverterHelper.WriteBytes((int)pIT_DOSPARAM.fT1, buffer, offset);
            offset += 2;
            BitConverterHelper.WriteBytes((int)pIT_DOSPARAM.TestFlag, buffer, offset);
            offset += 2;
            BitConverterHelper.WriteBytes(pIT_DOSPARAM.TestPara10, buffer, offset);
            // After this last 4-byte field the offset has moved exactly 2500 bytes from where the
            // record started, matching the allocation in SaveFile.
            offset += 4;
        }

        /// <summary>
        /// 保存文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="filedata"></param>
        private bool SaveFile(String path, Byte[] filedata)
        {
            // Stays false unless the write completes, so a null buffer returns false.
            Boolean bLightOn = false;
            // Only ArgumentException, such as from an invalid path string, is caught and reported
            // as false; IO or access errors propagate to the caller.
            try
            {
                if (filedata != null)
                {
                    // FileMode.Create overwrites any existing file at the path, truncating it
                    // before writing.
                    using (FileStream fStream = new FileStream(path, FileMode.Create, FileAccess.Write))
                    {
                        fStream.Write(filedata, 0, filedata.Length);
                        fStream.Flush();
                        fStream.Close();
                    }

                    bLightOn = true; 
                }
                else
                {
                    bLightOn = false;
                }
            }
            catch (ArgumentException )
            {
            }
            return bLightOn;
        }
    }
}

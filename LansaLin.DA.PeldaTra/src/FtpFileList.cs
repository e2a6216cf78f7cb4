/*
 * Parses a directory-listing text, one entry per line, into FileStruct records. GetList splits the
 * text on line feeds. GetDataRecordFields then trims each line, splits it on runs of whitespace
 * and picks a listing style from the field count, and the matching parser fills a FileStruct or
 * reports failure. Lines that are empty, of an unknown shape or that fail to parse are dropped
 * silently, so the result holds only the entries that parsed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace LansaLin.DA.PeldaTra
{
    static class FtpFileList
    {
        internal static FileStruct[] GetList(string datastring)
        {
            try
            {
                // Null input is the only case that returns null, and callers treat null as
                // "listing not available". An empty string instead yields an empty array.
                if (datastring == null)
                {
                    return null;
                }

                // Splitting on '\n' alone leaves a trailing '\r' on CRLF listings; the Trim in
                // GetDataRecordFields removes it before the fields are split.
                string[] dataRecords = datastring.Split('\n');

                List<FileStruct> myListArray = new List<FileStruct>();

                for (int k = 0; k < dataRecords.Length; k++)
                {
                    bool isSuccess = false;
                    // Created per line; a parser that fails partway returns false, so its
                    // half-filled record is never added.
                    FileStruct thisRecord = new FileStruct();
                    string[] fileFields;
                    FileListStyle recordStyle = GetDataRecordFields(dataRecords[k], out fileFields);

                    // UnknownStyle has no case here, so isSuccess stays false and the line is
                    // skipped.
                    switch (recordStyle)
                    {
                        case FileListStyle.VxWorks54Style:
                            isSuccess = GetFileStructFromVxWorks54(fileFields, ref thisRecord);
                            break;
                        case FileListStyle.VxWorks55Style:
                            isSuccess = GetFileStructFromVxWorks55(fileFields, ref thisRecord);
                            break;
                    }

                    if (isSuccess)
                    {
                        myListArray.Add(thisRecord);
                    }
                }

                return myListArray.ToArray();
            }
            catch (Exception ex)
            {
                // Any unexpected exception reaches callers as a TargetInternalException with the
                // original as its inner exception.
                throw new TargetAccessException.TargetInternalException("Internal error", ex);
            }
        }

        #region - version 5.4 -

        //    -rwxrwxrwx      302080 7-08-07   19:23 PEC_Acq_PP_E100_5_4_1.0.0_20070708192346.vxf

        private static bool GetFileStructFromVxWorks54(string[] fields, ref FileStruct fileStruct)
        {
            try
            {
                // Expects size, date, time and name, plus an optional fifth field whose presence
                // marks a directory. For example "302080 7-08-07 19:23 a.vxf" gives size 302080
                // and name a.vxf, and a fifth field would set IsDirectory.
                if ((fields.Length < 4) || (fields.Length > 5))
                {
                    return false;
                }

                // Self and parent entries are excluded so the list holds only real children.
                if ((fields[3] == ".") || (fields[3] == ".."))
                {
                    return false;
                }

                try
                {
                    // A first field that is not a number rejects the line. A number beyond the
                    // Int32 range throws OverflowException instead, which the outer catch also
                    // turns into a rejected line.
                    fileStruct.FileSize = Convert.ToInt32(fields[0]);
                }
                catch (FormatException)
                {
                    // do not add records of form dcc----------
                    return false;
                }

                // Date and time are rejoined with a space and parsed by DateTime.Parse, so the
                // accepted date shapes follow the current culture; a parse failure drops the
                // record through the outer catch.
                fileStruct.CreateTime = DateTime.Parse(fields[1] + " " + fields[2]);
                fileStruct.Name = fields[3];
                fileStruct.IsDirectory = (fields.Length >= 5);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion - version 5.4 -

        #region - version 5.5 -

        //    drw-rw-rw- 1 ftp  ftp            0 Apr 12 16:58 mathworks
        //    -rwxrwxrwx 1 ftp  ftp      3301256 Feb 05  2007 PEC_PECACQ_BuildJar00_09_17.tar.gz

        private static bool GetFileStructFromVxWorks55(string[] fields, ref FileStruct fileStruct)
        {
            try
            {
                // Expects exactly nine fields: permissions, link count, owner, group, size, month,
                // day, time-or-year and name. A name containing whitespace splits into more
                // fields, so that line is rejected.
                if (fields.Length != 9)
                {
                    return false;
                }

                if ((fields[8] == ".") || (fields[8] == ".."))
                {
                    return false;
                }

                fileStruct.FileSize = Convert.ToInt32(fields[4]);

                IFormatProvider theCultureInfo = new System.Globalization.CultureInfo("en-US", false);

                // A colon in the eighth field means a clock time, e.g. "Apr 12 16:58" parsed with
                // "MMM d HH:mm". Otherwise the field is a year, rejoined with two spaces to fit
                // "MMM d  yyyy". The en-US culture supplies the English month abbreviations.
                if (fields[7].Contains(":"))
                {
                    fileStruct.CreateTime = DateTime.ParseExact(fields[5] + " " + fields[6] + " " + fields[7], "MMM d HH:mm", theCultureInfo);
                }
                else
                {
                    fileStruct.CreateTime = DateTime.ParseExact(fields[5] + " " + fields[6] + "  " + fields[7], "MMM d  yyyy", theCultureInfo);
                }

                fileStruct.Name = fields[8];

                // The directory flag comes from the first character of the permission string, e.g.
                // "drw-rw-rw-".
                if (fields[0][0] == 'd')
                {
                    fileStruct.IsDirectory = true;
                }
                else
                {
                    fileStruct.IsDirectory = false;
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion - version 5.5 -

        private enum FileListStyle
        {
            VxWorks54Style,     // -rwxrwxrwx      302080 7-08-07   19:23 PEC_Acq_PP_E100_5_4_1.0.0_20070708192346.vxf
            VxWorks55Style,     // -rwxrwxrwx      136366 Jun 11 13:31 install.sh.vx5.5
            UnknownStyle
        };

        private static FileListStyle GetDataRecordFields(string dataRecord, out string[] fields)
        {
            fields = null;

            try
            {
                if (string.IsNullOrEmpty(dataRecord))
                {
                    return FileListStyle.UnknownStyle;
                }

                string trimmedRecord = dataRecord.Trim();

                Regex r = new Regex("\\s+");

                fields = r.Split(trimmedRecord);

                // Field count alone chooses the parser: 4 or 5 fields go to the 5.4 parser and 9
                // to the 5.5 parser. A two-field line is also labelled 5.5, but that parser's
                // nine-field check rejects it, so such lines are dropped.
                switch (fields.Length)
                {
                    case 4:
                    case 5:
                        return FileListStyle.VxWorks54Style;
                    case 2:
                        return FileListStyle.VxWorks55Style;
                    case 9:
                        return FileListStyle.VxWorks55Style;
                    default:
                        return FileListStyle.UnknownStyle;
                }
            }
            catch (Exception)
            {
                return FileListStyle.UnknownStyle;
            }
        }
    }
}

// Stand-in for the platform's native core: the graphical editor's exporter of pages as the HEServices API calls it.
// A page is exported as what the stand-in's page holds: each object placed on it (its children, at their location
// "X"/"Y") as a point with its name (attribute "Name") beside it. A target path ending in a separator, or naming a
// directory, is a directory: the file is named after the page there. Images (BMP, TIF, GIF, PNG, JPG) are drawn with System.Drawing, DXF
// files are written as plain ASCII DXF (a POINT and a TEXT per object); DWG, a closed binary format, is not written
// ("not implemented"). A multipart MIME file for e-mail holds the file base64-encoded, split into message/partial
// parts of at most the split size (in kilobytes; 0: one part). Each call ends with an exporter status: the number of
// IXGedGraphicExporter.EStatus (0 ok, 2 invalid parameter, 6 not implemented, 8 illegal object).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;
using Quadato.DorvaLix.DataModel;

public static unsafe partial class NativeHEServices
{
    public const int ExportStatusOk = 0;
    public const int ExportStatusInvalidParam = 2;
    public const int ExportStatusNotImplemented = 6;
    public const int ExportStatusIllegalObject = 8;

    /// <summary>The folder of the open project: beside its link file, under the project's name.</summary>
    public static string GetProjectFolder(ushort nProjectId)
    {
        string strLinkFile = Module1.SubstitutePath(GetProjectFile(nProjectId));
        return Path.Combine(Path.GetDirectoryName(strLinkFile), Path.GetFileNameWithoutExtension(strLinkFile));
    }

    /// <summary>The host's export directory (path variable MD_EXPORT), in a folder of the project's name.</summary>
    public static string GetExportFolder(ushort nProjectId)
    {
        return Path.Combine(Module1.SubstitutePath("$(MD_EXPORT)"), Path.GetFileNameWithoutExtension(GetProjectFile(nProjectId)));
    }

    /// <summary>The project's overview: its first page of the document type Overview (3), else its first page; null for none.</summary>
    public static ObjectState GetOverviewPage(ushort nProjectId, uint nPageTypeId)
    {
        ObjectState[] pages = GetPages(nProjectId, nPageTypeId, null);
        foreach (ObjectState page in pages)
        {
            object type;
            if (page.Attributes.TryGetValue("DocumentType", out type) && Convert.ToInt32(type, CultureInfo.InvariantCulture) == 3)
            {
                return page;
            }
        }
        return pages.Length > 0 ? pages[0] : null;
    }

    /// <summary>A path as the host takes it: path variables substituted, either kind of slash a separator.</summary>
    private static string HostPath(string strPath)
    {
        return Module1.SubstitutePath(strPath).Replace('\\', '/').Replace('/', Path.DirectorySeparatorChar);
    }

    private static bool IsFolder(string strPath)
    {
        return strPath.Length == 0 || strPath[strPath.Length - 1] == Path.DirectorySeparatorChar || Directory.Exists(strPath);
    }

    private static double Coordinate(ObjectState obj, string strName)
    {
        object value;
        return obj.Attributes.TryGetValue(strName, out value) && value is double ? (double)value : 0.0;
    }

    /// <summary>The objects placed on the page (all levels), in the order they were placed.</summary>
    private static List<ObjectState> PageItems(ObjectState page)
    {
        List<ObjectState> items = new List<ObjectState>();
        foreach (ObjectState child in page.Children)
        {
            items.Add(child);
            items.AddRange(PageItems(child));
        }
        return items;
    }

    /// <summary>
    /// Exports the page as an image of the format (0 BMP, 1 TIF, 2 GIF, 3 PNG, 4 JPG), nWidth pixels wide (0: 1024),
    /// into the file, or into the folder (path ending in a separator) under the page's name. Black and white draws
    /// everything black; a TIF is written with the compression (0 LZW, 1 RLE, 2 none, 3 CCITT3, 4 CCITT4).
    /// </summary>
    public static int ExportPageImage(ObjectState page, string strPath, int nFormat, int nColorDepth, int nWidth, int nCompression, bool bBlackAndWhite, out string strFile)
    {
        strFile = null;
        string[] extensions = { ".bmp", ".tif", ".gif", ".png", ".jpg" };
        ImageFormat[] formats = { ImageFormat.Bmp, ImageFormat.Tiff, ImageFormat.Gif, ImageFormat.Png, ImageFormat.Jpeg };
        if (page == null || page.Project == null)
        {
            return ExportStatusIllegalObject;
        }
        if (nFormat < 0 || nFormat >= formats.Length || nWidth < 0)
        {
            return ExportStatusInvalidParam;
        }
        strFile = HostPath(strPath);
        if (IsFolder(strFile))
        {
            strFile = Path.Combine(strFile, PageName(page) + extensions[nFormat]);
        }
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(strFile)));

        List<ObjectState> items = PageItems(page);
        double dMinX = 0, dMinY = 0, dMaxX = 420, dMaxY = 297;
        foreach (ObjectState item in items)
        {
            dMinX = Math.Min(dMinX, Coordinate(item, "X"));
            dMinY = Math.Min(dMinY, Coordinate(item, "Y"));
            dMaxX = Math.Max(dMaxX, Coordinate(item, "X"));
            dMaxY = Math.Max(dMaxY, Coordinate(item, "Y"));
        }
        int nPixelWidth = nWidth == 0 ? 1024 : nWidth;
        double dScale = nPixelWidth / (dMaxX - dMinX);
        int nPixelHeight = Math.Max(1, (int)Math.Round((dMaxY - dMinY) * dScale));
        using (Bitmap bitmap = new Bitmap(nPixelWidth, nPixelHeight, PixelFormat.Format24bppRgb))
        using (Graphics graphics = Graphics.FromImage(bitmap))
        using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
        using (Pen pen = new Pen(bBlackAndWhite ? Color.Black : Color.Blue))
        {
            graphics.Clear(Color.White);
            foreach (ObjectState item in items)
            {
                float fX = (float)((Coordinate(item, "X") - dMinX) * dScale);
                float fY = (float)((dMaxY - Coordinate(item, "Y")) * dScale);
                graphics.DrawLine(pen, fX - 3, fY, fX + 3, fY);
                graphics.DrawLine(pen, fX, fY - 3, fX, fY + 3);
                graphics.DrawString(PageName(item), font, bBlackAndWhite ? Brushes.Black : Brushes.DarkRed, fX + 4, fY - 4);
            }
            if (nFormat == 1)
            {
                EncoderValue[] compressions = { EncoderValue.CompressionLZW, EncoderValue.CompressionRle, EncoderValue.CompressionNone, EncoderValue.CompressionCCITT3, EncoderValue.CompressionCCITT4 };
                ImageCodecInfo codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Tiff.Guid);
                using (EncoderParameters parameters = new EncoderParameters(1))
                {
                    parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Compression, (long)compressions[Math.Min(Math.Max(nCompression, 0), 4)]);
                    bitmap.Save(strFile, codec, parameters);
                }
            }
            else
            {
                bitmap.Save(strFile, formats[nFormat]);
            }
        }
        return ExportStatusOk;
    }

    /// <summary>
    /// Exports the pages by the DXF/DWG scheme (setting USER.DxfDwgExport.SCHEME.FileType: DXF or DWG): all into the
    /// one file when a file is given, else each into the folder under the page's name.
    /// </summary>
    public static int ExportDxfDwg(ObjectState[] pages, string strScheme, string strPath, out string[] files)
    {
        files = new string[0];
        string strType = Module1.GetStringSetting("USER.DxfDwgExport." + strScheme + ".FileType", 0).ToUpperInvariant();
        if (strType == "DWG")
        {
            return ExportStatusNotImplemented;
        }
        if (strType != "DXF")
        {
            return ExportStatusInvalidParam;
        }
        foreach (ObjectState page in pages)
        {
            if (page == null || page.Project == null)
            {
                return ExportStatusIllegalObject;
            }
        }
        string strTarget = HostPath(strPath);
        List<string> written = new List<string>();
        if (!IsFolder(strTarget))
        {
            WriteDxf(strTarget, pages);
            written.Add(strTarget);
        }
        else
        {
            foreach (ObjectState page in pages)
            {
                string strFile = Path.Combine(strTarget, PageName(page) + ".dxf");
                WriteDxf(strFile, new[] { page });
                written.Add(strFile);
            }
        }
        files = written.ToArray();
        return ExportStatusOk;
    }

    private static void WriteDxf(string strFile, ObjectState[] pages)
    {
        StringBuilder dxf = new StringBuilder();
        Action<int, object> group = (code, value) => dxf.Append(code).Append('\n').Append(Convert.ToString(value, CultureInfo.InvariantCulture)).Append('\n');
        group(0, "SECTION");
        group(2, "ENTITIES");
        foreach (ObjectState page in pages)
        {
            foreach (ObjectState item in PageItems(page))
            {
                group(0, "POINT");
                group(8, PageName(page));
                group(10, Coordinate(item, "X"));
                group(20, Coordinate(item, "Y"));
                group(30, 0.0);
                if (PageName(item).Length > 0)
                {
                    group(0, "TEXT");
                    group(8, PageName(page));
                    group(10, Coordinate(item, "X"));
                    group(20, Coordinate(item, "Y"));
                    group(30, 0.0);
                    group(40, 2.5);
                    group(1, PageName(item));
                }
            }
        }
        group(0, "ENDSEC");
        group(0, "EOF");
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(strFile)));
        File.WriteAllText(strFile, dxf.ToString(), Encoding.ASCII);
    }

    /// <summary>
    /// Writes the file as multipart MIME for e-mail into the folder: one ".eml" file, or (larger than the split size
    /// in kilobytes) message/partial parts "NAME.N.eml". The files written.
    /// </summary>
    public static string[] WriteMimeParts(string strFile, string strFolder, double dSplitSize)
    {
        string strName = Path.GetFileName(strFile);
        string strBoundary = "part-" + Guid.NewGuid().ToString("N");
        StringBuilder message = new StringBuilder();
        message.Append("MIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"").Append(strBoundary).Append("\"\r\n\r\n");
        message.Append("--").Append(strBoundary).Append("\r\nContent-Type: application/octet-stream; name=\"").Append(strName)
            .Append("\"\r\nContent-Transfer-Encoding: base64\r\nContent-Disposition: attachment; filename=\"").Append(strName).Append("\"\r\n\r\n");
        message.Append(Convert.ToBase64String(File.ReadAllBytes(strFile), Base64FormattingOptions.InsertLineBreaks)).Append("\r\n");
        message.Append("--").Append(strBoundary).Append("--\r\n");
        string strMessage = message.ToString();

        string strTarget = HostPath(strFolder);
        Directory.CreateDirectory(strTarget);
        int nSplit = (int)(dSplitSize * 1024);
        if (nSplit <= 0 || strMessage.Length <= nSplit)
        {
            string strOne = Path.Combine(strTarget, strName + ".eml");
            File.WriteAllText(strOne, strMessage, Encoding.ASCII);
            return new[] { strOne };
        }
        int nTotal = (strMessage.Length + nSplit - 1) / nSplit;
        string[] parts = new string[nTotal];
        for (int i = 0; i < nTotal; i++)
        {
            parts[i] = Path.Combine(strTarget, strName + "." + (i + 1) + ".eml");
            File.WriteAllText(parts[i], "MIME-Version: 1.0\r\nContent-Type: message/partial; id=\"" + strBoundary + "\"; number=" + (i + 1) + "; total=" + nTotal + "\r\n\r\n"
                + strMessage.Substring(i * nSplit, Math.Min(nSplit, strMessage.Length - i * nSplit)), Encoding.ASCII);
        }
        return parts;
    }
}

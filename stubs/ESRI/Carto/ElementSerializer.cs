// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Carto): an element as plain text and back, so that the
// geodatabase stand-in can keep the element of an annotation feature in its text column ELEMENT (not an
// ArcGIS type; ArcGIS keeps it in a binary blob).
//
// Format: one line per element, "TYPE;key=value;key=value", every value escaped with
// Uri.EscapeDataString, numbers in the invariant culture. A group is "GROUP;count=n" followed by the
// lines of its n members (groups may nest). Types and keys:
//   TEXT       geom (WKT), text, scale (0/1), size, color (IColor.RGB, empty: none), font, bold (0/1)
//   LINE       geom, color, width
//   POLYGON    geom, style (esriSimpleFillStyle), color, outline (0/1), ocolor, owidth
//   RECTANGLE  env (xmin,ymin,xmax,ymax), style, color, outline, ocolor, owidth
//   GROUP      count
// Geometries are written with NtsBridge.ToWkt (with Z) and read with NtsBridge.FromWkt. Reading gives
// back new element, symbol and colour objects with the same values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
    /// <summary>
    /// Turns an element into text and back by walking it recursively. ToText has Write emit one
    /// line per element, and a group emits its count line followed by its members depth first.
    /// FromText splits the text into lines and has Read take them in order through a shared index,
    /// so a GROUP line takes the next count elements, nested groups included. Lines after the first
    /// complete element are never read. On reading, a missing key keeps the default of the freshly
    /// made symbol, while a colour key with an empty value gives a null colour.
    /// </summary>
    internal static class ElementSerializer
    {
        /// <summary>The element as text (empty for null).</summary>
        internal static string ToText(IElement pElement)
        {
            if (pElement == null) return "";
            StringBuilder pBuilder = new StringBuilder();
            Write(pBuilder, pElement);
            return pBuilder.ToString();
        }

        /// <summary>The element written by ToText (null for null or empty text).</summary>
        internal static IElement FromText(string strText)
        {
            if (string.IsNullOrEmpty(strText)) return null;
            string[] strLines = strText.Replace("\r\n", "\n").Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (strLines.Length == 0) return null;
            int nIndex = 0;
            return Read(strLines, ref nIndex);
        }

        #region 写

        private static void Write(StringBuilder pBuilder, IElement pElement)
        {
            List<KeyValuePair<string, string>> lstValues = new List<KeyValuePair<string, string>>();
            string strType;
            IGroupElement pGroup = pElement as IGroupElement;
            if (pGroup != null)
            {
                Add(lstValues, "count", pGroup.ElementCount.ToString(CultureInfo.InvariantCulture));
                WriteLine(pBuilder, "GROUP", lstValues);
                for (int i = 0; i < pGroup.ElementCount; i++) Write(pBuilder, pGroup.get_Element(i));
                return;
            }
            if (pElement is ITextElement)
            {
                strType = "TEXT";
                ITextElement pText = (ITextElement)pElement;
                AddGeometry(lstValues, pElement.Geometry);
                Add(lstValues, "text", pText.Text);
                Add(lstValues, "scale", pText.ScaleText ? "1" : "0");
                if (pText.Symbol != null)
                {
                    Add(lstValues, "size", FormatDouble(pText.Symbol.Size));
                    Add(lstValues, "color", FormatColor(pText.Symbol.Color));
                    if (pText.Symbol.Font != null)
                    {
                        Add(lstValues, "font", pText.Symbol.Font.Name);
                        Add(lstValues, "bold", pText.Symbol.Font.Bold ? "1" : "0");
                    }
                }
            }
            else if (pElement is ILineElement)
            {
                strType = "LINE";
                ILineElement pLine = (ILineElement)pElement;
                AddGeometry(lstValues, pElement.Geometry);
                if (pLine.Symbol != null)
                {
                    Add(lstValues, "color", FormatColor(pLine.Symbol.Color));
                    Add(lstValues, "width", FormatDouble(pLine.Symbol.Width));
                }
            }
            else if (pElement is IFillShapeElement)
            {
                IFillShapeElement pFill = (IFillShapeElement)pElement;
                IEnvelope pEnvelope = pElement.Geometry as IEnvelope;
                if (pElement is RectangleElementClass && (pEnvelope != null || pElement.Geometry == null))
                {
                    strType = "RECTANGLE";
                    if (pEnvelope != null && !pEnvelope.IsEmpty)
                        Add(lstValues, "env", FormatDouble(pEnvelope.XMin) + "," + FormatDouble(pEnvelope.YMin) + ","
                            + FormatDouble(pEnvelope.XMax) + "," + FormatDouble(pEnvelope.YMax));
                }
                else
                {
                    strType = "POLYGON";
                    AddGeometry(lstValues, pElement.Geometry);
                }
                if (pFill.Symbol != null)
                {
                    ISimpleFillSymbol pSimpleFill = pFill.Symbol as ISimpleFillSymbol;
                    if (pSimpleFill != null) Add(lstValues, "style", ((int)pSimpleFill.Style).ToString(CultureInfo.InvariantCulture));
                    Add(lstValues, "color", FormatColor(pFill.Symbol.Color));
                    ILineSymbol pOutline = pFill.Symbol.Outline;
                    Add(lstValues, "outline", pOutline != null ? "1" : "0");
                    if (pOutline != null)
                    {
                        Add(lstValues, "ocolor", FormatColor(pOutline.Color));
                        Add(lstValues, "owidth", FormatDouble(pOutline.Width));
                    }
                }
            }
            else
            {
                throw new NotSupportedException("元素类型不能保存为文本: " + pElement.GetType().Name);
            }
            WriteLine(pBuilder, strType, lstValues);
        }

        private static void WriteLine(StringBuilder pBuilder, string strType, List<KeyValuePair<string, string>> lstValues)
        {
            pBuilder.Append(strType);
            foreach (KeyValuePair<string, string> pPair in lstValues)
            {
                pBuilder.Append(';').Append(pPair.Key).Append('=').Append(Uri.EscapeDataString(pPair.Value ?? ""));
            }
            pBuilder.Append('\n');
        }

        private static void Add(List<KeyValuePair<string, string>> lstValues, string strKey, string strValue)
        {
            lstValues.Add(new KeyValuePair<string, string>(strKey, strValue));
        }

        private static void AddGeometry(List<KeyValuePair<string, string>> lstValues, IGeometry pGeometry)
        {
            if (pGeometry == null || pGeometry.IsEmpty) return;
            Add(lstValues, "geom", NtsBridge.ToWkt(pGeometry));
        }

        private static string FormatDouble(double dblValue)
        {
            return dblValue.ToString("R", CultureInfo.InvariantCulture);
        }

        private static string FormatColor(IColor pColor)
        {
            return pColor == null ? "" : pColor.RGB.ToString(CultureInfo.InvariantCulture);
        }

        #endregion

        #region 读

        private static IElement Read(string[] strLines, ref int nIndex)
        {
            if (nIndex >= strLines.Length) throw new FormatException("元素文本不完整");
            string[] strParts = strLines[nIndex].Split(';');
            nIndex++;
            string strType = strParts[0].Trim();
            Dictionary<string, string> dicValues = new Dictionary<string, string>();
            for (int i = 1; i < strParts.Length; i++)
            {
                int nEqual = strParts[i].IndexOf('=');
                if (nEqual < 0) continue;
                dicValues[strParts[i].Substring(0, nEqual)] = Uri.UnescapeDataString(strParts[i].Substring(nEqual + 1));
            }

            switch (strType)
            {
                case "GROUP":
                    {
                        GroupElementClass pGroup = new GroupElementClass();
                        int nCount = (int)ReadDouble(dicValues, "count", 0);
                        for (int i = 0; i < nCount; i++) pGroup.AddElement(Read(strLines, ref nIndex));
                        return pGroup;
                    }
                case "TEXT":
                    {
                        TextElementClass pText = new TextElementClass();
                        pText.Geometry = ReadGeometry(dicValues);
                        pText.Text = ReadString(dicValues, "text");
                        pText.ScaleText = ReadString(dicValues, "scale") == "1";
                        TextSymbolClass pSymbol = new TextSymbolClass();
                        // A TEXT line always gets a new TextSymbolClass and StdFontClass. A text
                        // element written without a symbol therefore comes back with a default
                        // symbol, not a null one.
                        pSymbol.Size = ReadDouble(dicValues, "size", pSymbol.Size);
                        pSymbol.Color = ReadColor(dicValues, "color", pSymbol.Color);
                        stdole.StdFontClass pFont = new stdole.StdFontClass();
                        if (dicValues.ContainsKey("font")) pFont.Name = dicValues["font"];
                        pFont.Bold = ReadString(dicValues, "bold") == "1";
                        pSymbol.Font = pFont;
                        pText.Symbol = pSymbol;
                        return pText;
                    }
                case "LINE":
                    {
                        LineElementClass pLine = new LineElementClass();
                        pLine.Geometry = ReadGeometry(dicValues);
                        SimpleLineSymbolClass pSymbol = new SimpleLineSymbolClass();
                        pSymbol.Color = ReadColor(dicValues, "color", pSymbol.Color);
                        pSymbol.Width = ReadDouble(dicValues, "width", pSymbol.Width);
                        pLine.Symbol = pSymbol;
                        return pLine;
                    }
                case "POLYGON":
                case "RECTANGLE":
                    {
                        IElement pElement;
                        if (strType == "RECTANGLE")
                        {
                            pElement = new RectangleElementClass();
                            string strEnvelope = ReadString(dicValues, "env");
                            if (strEnvelope != "")
                            {
                                string[] strCoords = strEnvelope.Split(',');
                                IEnvelope pEnvelope = new EnvelopeClass();
                                // Reading assumes four comma-separated numbers; fewer throws
                                // IndexOutOfRangeException.
                                pEnvelope.PutCoords(ParseDouble(strCoords[0]), ParseDouble(strCoords[1]), ParseDouble(strCoords[2]), ParseDouble(strCoords[3]));
                                pElement.Geometry = pEnvelope;
                            }
                        }
                        else
                        {
                            pElement = new PolygonElementClass();
                            pElement.Geometry = ReadGeometry(dicValues);
                        }
                        SimpleFillSymbolClass pSymbol = new SimpleFillSymbolClass();
                        pSymbol.Style = (esriSimpleFillStyle)(int)ReadDouble(dicValues, "style", (int)pSymbol.Style);
                        pSymbol.Color = ReadColor(dicValues, "color", pSymbol.Color);
                        if (ReadString(dicValues, "outline") == "0")
                        {
                            pSymbol.Outline = null;
                        }
                        else
                        {
                            SimpleLineSymbolClass pOutline = new SimpleLineSymbolClass();
                            pOutline.Color = ReadColor(dicValues, "ocolor", pOutline.Color);
                            pOutline.Width = ReadDouble(dicValues, "owidth", pOutline.Width);
                            pSymbol.Outline = pOutline;
                        }
                        ((IFillShapeElement)pElement).Symbol = pSymbol;
                        return pElement;
                    }
                default:
                    throw new FormatException("未知的元素类型: " + strType);
            }
        }

        private static string ReadString(Dictionary<string, string> dicValues, string strKey)
        {
            string strValue;
            return dicValues.TryGetValue(strKey, out strValue) ? strValue : "";
        }

        private static double ReadDouble(Dictionary<string, string> dicValues, string strKey, double dblDefault)
        {
            string strValue = ReadString(dicValues, strKey);
            if (strValue == "") return dblDefault;
            return ParseDouble(strValue);
        }

        private static double ParseDouble(string strValue)
        {
            return double.Parse(strValue, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static IColor ReadColor(Dictionary<string, string> dicValues, string strKey, IColor pDefault)
        {
            if (!dicValues.ContainsKey(strKey)) return pDefault;
            string strValue = dicValues[strKey];
            if (strValue == "") return null;
            RgbColorClass pColor = new RgbColorClass();
            pColor.RGB = int.Parse(strValue, NumberStyles.Integer, CultureInfo.InvariantCulture);
            return pColor;
        }

        private static IGeometry ReadGeometry(Dictionary<string, string> dicValues)
        {
            string strWkt = ReadString(dicValues, "geom");
            if (strWkt == "") return null;
            return NtsBridge.FromWkt(strWkt);
        }

        #endregion
    }
}

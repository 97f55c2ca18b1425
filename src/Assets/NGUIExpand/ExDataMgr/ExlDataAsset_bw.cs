/*
 * Parses one tab-separated table text into an ExlData_bw. The first line gives the column names,
 * the second gives the column types, and each later non-empty line becomes a row whose cells are
 * converted by their column type. Every call to GetExlData parses the text again and ends by
 * calling Init on the new result.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// 表格资源: 一张表的文本
/// 第一行列名, 第二行列类型 (int/float/string), 之后每行一条数据, 以制表符分隔
/// </summary>
public class ExlDataAsset_bw : Object
{
    // 表格文本
    public string text;

    public ExlDataAsset_bw(string text)
    {
        this.text = text;
    }

    /// <summary>
    /// 解析表格, 并建立ID索引
    /// </summary>
    public ExlData_bw GetExlData()
    {
        // Carriage returns are removed first, so lines ending in "\r\n" split the same way as
        // lines ending in "\n".
        string[] lines = text.Replace("\r", string.Empty).Split('\n');
        string[] names = lines[0].Split('\t');

        ExlData_bw exlData = new ExlData_bw();
        exlData.FieldTypeList = new List<string>(lines[1].Split('\t'));
        exlData.FieldNameList = new Dictionary<string, int>();
        for (int i = 0; i < names.Length; i++)
        {
            // Dictionary.Add throws on a repeated column name.
            exlData.FieldNameList.Add(names[i], i);
        }

        List<ExlRow_bw> rowList = new List<ExlRow_bw>();
        for (int line = 2; line < lines.Length; line++)
        {
            // Blank lines are skipped, including the empty piece that a trailing newline leaves at
            // the end.
            if (lines[line].Length == 0)
            {
                continue;
            }
            string[] cells = lines[line].Split('\t');
            ExlRow_bw row = new ExlRow_bw();
            row.FieldList = new object[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                // Each row gets exactly one value per named column. Missing trailing cells parse
                // as empty, and extra cells beyond the header count are ignored.
                row.FieldList[i] = ParseCell(exlData.FieldTypeList[i], i < cells.Length ? cells[i] : string.Empty);
            }
            rowList.Add(row);
        }
        exlData.RowList = rowList.ToArray();
        exlData.Init();
        return exlData;
    }

    // 按列类型转换单元格, 空的数字格为 0, 字符串中的 \n 为换行
    static object ParseCell(string type, string cell)
    {
        if (type == "int")
        {
            // An empty int cell becomes 0 and an empty float cell becomes 0f. Parsing uses the
            // invariant culture, so "1.5" reads the same on every machine. Any other type name
            // keeps the cell as a string, with each two-character backslash-n sequence turned into
            // a real newline.
            return cell.Length == 0 ? 0 : int.Parse(cell, CultureInfo.InvariantCulture);
        }
        if (type == "float")
        {
            return cell.Length == 0 ? 0f : float.Parse(cell, CultureInfo.InvariantCulture);
        }
        return cell.Replace("\\n", "\n");
    }
}

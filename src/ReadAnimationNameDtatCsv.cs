/*
 * Parses a comma-separated file into a DataTable of string columns and writes a DataTable back out
 * as comma-separated text. LoadK feeds ReadCsv's rows into the static allAnimDict, filing the
 * third field under the first two fields as main and sub category. It rebuilds that dictionary on
 * every call. SaveK builds a small fixed table and passes it to SaveCsv.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using UnityEngine;

public class ReadAnimationNameDtatCsv
{
    //readCsv方法，filePath为csv文件路径
    //headerLine为标题行，以该行值开头往后的内容存储至DataTable中
    //excel数据无论有多行或多列,在进行excel转csv时,数据的背后都会被添加256个逗号（csv文件会自动填补256列，256是csv默认最大列数）,所以必须进行判空操作
    public static DataTable ReadCsv(string filePath, int headerLine)//这个headerLine代表第几行开始读取  默认读取第一行为columns
    {
        if (string.IsNullOrEmpty(filePath))
        {
            return null;
        }

        Debug.Log(filePath);

        DataTable dt = new DataTable();
        using StreamReader sr = new StreamReader(filePath, System.Text.Encoding.UTF8, false);//编码格式可按需求设置
        int index = 0;
        while (!sr.EndOfStream)
        {
            index++;
            // Split is a plain comma split, so a quoted field that contains a comma is cut in two.
            // Each data line must yield no more fields than the header row has columns.
            string[] strs = sr.ReadLine().Split(',');
            if (index == headerLine)
            {
                for (int i = 0; i < strs.Length; i++)
                {
                    DataColumn dc = new DataColumn();
                    dc.DataType = Type.GetType("System.String"); //设置列类型 Demo为string类型
                    dc.ColumnName = strs[i];
                    // A repeated header gets its position appended, so headers "a,b,a" become
                    // columns a, b and a2.
                    if (dt.Columns.Contains(strs[i])) //判断有没有重复的 重复加索引size后缀
                    {
                        dc.ColumnName = strs[i] + i;
                    }
                    dt.Columns.Add(dc);//添加列
                }
            }

            // Lines before headerLine are skipped and line headerLine only supplies column names.
            // Every later line becomes a row, and cells past the fields a line supplies stay DBNull.
            if (index >= headerLine + 1)
            {
                DataRow dr = dt.NewRow();
                for (int i = 0; i < strs.Length; i++)
                {
                    dr[i] = strs[i]; //插入值
                }
                dt.Rows.Add(dr);
            }
        }
        sr.Close();

        return dt;
    }

    //saveCsv方法，以逗号分隔储存为csv格式
    public static void SaveCsv(DataTable dt, string strFilePath)
    {
        // A null or empty table writes nothing, so no file is created or overwritten.
        if (dt == null || dt.Rows.Count == 0) return;

        string strLine = "";
        StreamWriter sw = new StreamWriter(strFilePath, false, System.Text.Encoding.Default);
        //写出列名称
        foreach (DataColumn col in dt.Columns)
        {
            strLine = strLine + col.ColumnName + ",";
        }
        // Drops the trailing comma that the loop above leaves.
        strLine = strLine.Substring(0, strLine.Length - 1);

        sw.WriteLine(strLine);

        //写出各行数据
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            strLine = "";
            for (int j = 0; j < dt.Columns.Count; j++)
            {
                if (j > 0)
                {
                    strLine += ",";
                }
                // Commas inside values are removed rather than quoted, so "1,000" is written as
                // 1000 and every line keeps the same field count.
                strLine += dt.Rows[i][j].ToString().Replace(",", "");
            }
            sw.WriteLine(strLine);
        }
        sw.Close();
    }

    /// <summary>
    /// Maps each main category name to its AnimDaLei; LoadK fills it.
    /// </summary>
    public static Dictionary<string, AnimDaLei> allAnimDict = new Dictionary<string, AnimDaLei>();

    public static void LoadK()
    {
        // Clearing first means a repeated load replaces the previous contents instead of merging
        // with them.
        allAnimDict.Clear();


        DataTable dt = ReadCsv("E:\\kkk\\AnimationName.csv", 1);

        for (int i = 0; i < dt.Rows.Count; i++)
        {
            AnimDaLei lei;
            AnimZhongLei zhongLei;
            DataRow dr = dt.Rows[i];
            string daLei = dr.ItemArray[0].ToString(); 
            string zhongjiaMing = dr.ItemArray[1].ToString(); 
            string xiaojiaMing = dr.ItemArray[2].ToString();

            // Rows with an empty first field are ignored, and every row needs at least three
            // columns. Repeated names are kept, so two rows Run,Fast,a give xiaoLei [a, a].
            if (!string.IsNullOrEmpty(daLei))
            {
                if (!allAnimDict.ContainsKey(daLei))
                {
                    lei = new AnimDaLei();
                    lei.ZhongLeiDict = new Dictionary<string, AnimZhongLei>();
                    lei.DaLei = daLei;
                    allAnimDict.Add(daLei, lei);
                }
                else
                {
                    lei = allAnimDict[daLei];
                }

                if (!lei.ZhongLeiDict.ContainsKey(zhongjiaMing))
                {
                    zhongLei = new AnimZhongLei();
                    zhongLei.xiaoLei = new List<string>();
                    zhongLei.zhongLei = zhongjiaMing;
                    lei.ZhongLeiDict.Add(zhongjiaMing, zhongLei);
                }
                else
                {
                    zhongLei = lei.ZhongLeiDict[zhongjiaMing];
                }

                zhongLei.xiaoLei.Add(xiaojiaMing);

            }

          
        }

    }

    public static void SaveK()
    {
        // The integer column is written with ToString, so the age 20 becomes the field 20.
        DataTable dt = new DataTable("表格名");
        dt.Columns.Add("用户名", typeof(string));
        dt.Columns.Add("密码", typeof(string));
        dt.Columns.Add("年纪", typeof(int));

        DataRow newRow1 = dt.NewRow();
        newRow1["用户名"] = "小龙女";
        newRow1["密码"] = "111";
        newRow1["年纪"] = 20;
        dt.Rows.Add(newRow1);


        DataRow newRow2 = dt.NewRow();
        newRow2["用户名"] = "";
        newRow2["密码"] = "我也不知道";
        newRow2["年纪"] = 133;
        dt.Rows.Add(newRow2);

        SaveCsv(dt, "D:\\testKingCsv\\123.csv");
    }
}

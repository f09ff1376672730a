// Stands in for the tabtoy runtime (namespace tabtoy): ITableSerializable and TableReader. Instead of
// tabtoy's binary format it reads the project's table text (DESIGN.md §4): tab separated, line 1 names
// the columns as name:type, '#' starts a comment line. Each non-empty cell is handed to the row class
// with the tag (typeCode << 16) | columnIndex; enum cells hold the member's name.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace tabtoy
{
    public interface ITableSerializable
    {
        void Deserialize(TableReader reader);
    }

    public class TableReader
    {
        static readonly Dictionary<string, uint> TypeCodes = new Dictionary<string, uint>
        {
            { "int", 2 }, { "float", 7 }, { "string", 8 }, { "bool", 9 }, { "enum", 10 },
        };

        readonly string[] lines;
        readonly uint[] typeCodes;
        int line;          // index of the current row in lines
        string[] cells;    // cells of the current row
        int column = -1;   // column of the last tag handed out
        string cell;       // cell of the last tag handed out

        public TableReader(string text)
        {
            lines = (text ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            line = 0;
            while (line < lines.Length && IsSkipped(lines[line])) line++;
            var header = line < lines.Length ? lines[line].Split('\t') : new string[0];
            typeCodes = new uint[header.Length];
            for (int i = 0; i < header.Length; i++)
            {
                int colon = header[i].LastIndexOf(':');
                string type = colon < 0 ? string.Empty : header[i].Substring(colon + 1).Trim();
                if (!TypeCodes.TryGetValue(type, out typeCodes[i]))
                    throw new FormatException("table column '" + header[i] + "' has no known type");
            }
        }

        static bool IsSkipped(string l)
        {
            return l.Trim().Length == 0 || l.TrimStart().StartsWith("#");
        }

        // Moves to the next row; false when no rows are left.
        public bool NextRow()
        {
            line++;
            while (line < lines.Length && IsSkipped(lines[line])) line++;
            if (line >= lines.Length) { cells = null; return false; }
            cells = lines[line].Split('\t');
            column = -1;
            return true;
        }

        // Reads every row of the table into a new list.
        public List<T> ReadRows<T>() where T : ITableSerializable, new()
        {
            var rows = new List<T>();
            while (NextRow())
            {
                var row = new T();
                row.Deserialize(this);
                rows.Add(row);
            }
            return rows;
        }

        public bool ReadTag(ref uint tag)
        {
            if (cells == null) return false;
            while (++column < cells.Length)
            {
                if (column >= typeCodes.Length)
                    throw new FormatException("table row " + (line + 1) + " has more cells than columns");
                cell = cells[column];
                if (cell.Trim().Length == 0) continue;
                tag = (typeCodes[column] << 16) | (uint)column;
                return true;
            }
            return false;
        }

        public void ReadInt32(ref int v)
        {
            v = int.Parse(cell, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        public void ReadFloat(ref float v)
        {
            v = float.Parse(cell, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        public void ReadString(ref string v)
        {
            v = cell;
        }

        public void ReadBool(ref bool v)
        {
            v = cell == "1" || string.Equals(cell, "true", StringComparison.OrdinalIgnoreCase);
        }

        public void ReadEnum<T>(ref T v) where T : struct
        {
            v = (T)Enum.Parse(typeof(T), cell);
        }

        // A cell the row class does not know: nothing to do, the next ReadTag moves past it.
        public void SkipFiled(uint tag)
        {
        }
    }
}

/*
 * Holds one tutorial-dialogue row from the TalkData table, filled by Deserialize from a tabtoy
 * TableReader. The loop reads tags until none remain and writes each matching field. Fields absent
 * from the data keep their defaults (0, false or the empty string), and the order of cases in the
 * switch does not follow the order in which the fields are declared.
 */
using tabtoy;
using UnityEngine;

namespace TabToySpace
{
	//Tab表 TalkData
	public class TalkData : ITableSerializable
	{
		//对话ＩＤ
		public int id = 0;
		//对话人的名字
		public string nameTalker = string.Empty;
		//对话的描述
		public string wordsDes = string.Empty;
		public int headPicID = 0;
		//引导手指
		public string fingerPointName = string.Empty;
		//再多久手指出来
		public int delayTimeFinger = 0;
		public string showUICanvas = string.Empty;
		/// <summary>
		/// isAutoSkip and autoSkipTime come from separate tags, so a row can set one without the
		/// other; this class does not link them.
		/// </summary>
		public bool isAutoSkip = false;
		public int autoSkipTime = 0;
		//是否显示手指
		public bool isShowFinger = false;
		//显示箭头
		public bool isShowArrow = false;
		public string arrowPos = string.Empty;
		public bool isOver = false;
		public LocalEnum localKey;
		public bool isHideDialog = false;


		// ITableSerializable
		public void Deserialize(TableReader reader)
		{
			uint tag;
			while( reader.ReadTag( out tag ) )
			{
				switch(tag)
				{
					case 131072: reader.ReadInt32(out id); break;
					case 524289: reader.ReadString(out nameTalker); break;
					case 524290: reader.ReadString(out wordsDes); break;
					case 131075: reader.ReadInt32(out headPicID); break;
					case 131076: reader.ReadInt32(out delayTimeFinger); break;
					case 589829: reader.ReadBool(out isAutoSkip); break;
					case 131078: reader.ReadInt32(out autoSkipTime); break;
					case 589831: reader.ReadBool(out isShowFinger); break;
					case 589832: reader.ReadBool(out isShowArrow); break;
					case 524297: reader.ReadString(out fingerPointName); break;
					case 524298: reader.ReadString(out showUICanvas); break;
					case 524299: reader.ReadString(out arrowPos); break;
					case 589836: reader.ReadBool(out isOver); break;
					case 655373: reader.ReadEnum<LocalEnum>(out localKey); break;
					case 589838: reader.ReadBool(out isHideDialog); break;


					// Unrecognized tags are skipped, and the loop goes on to read the rest of the
					// row.
					default: reader.SkipFiled(tag); break;
				}
			}
		}
	}

}

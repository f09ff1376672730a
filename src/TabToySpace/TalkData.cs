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
			uint tag = 0;
			while( reader.ReadTag( ref tag ) )
			{
				switch(tag)
				{
					case 131072: reader.ReadInt32(ref id); break;
					case 524289: reader.ReadString(ref nameTalker); break;
					case 524290: reader.ReadString(ref wordsDes); break;
					case 131075: reader.ReadInt32(ref headPicID); break;
					case 131076: reader.ReadInt32(ref delayTimeFinger); break;
					case 589829: reader.ReadBool(ref isAutoSkip); break;
					case 131078: reader.ReadInt32(ref autoSkipTime); break;
					case 589831: reader.ReadBool(ref isShowFinger); break;
					case 589832: reader.ReadBool(ref isShowArrow); break;
					case 524297: reader.ReadString(ref fingerPointName); break;
					case 524298: reader.ReadString(ref showUICanvas); break;
					case 524299: reader.ReadString(ref arrowPos); break;
					case 589836: reader.ReadBool(ref isOver); break;
					case 655373: reader.ReadEnum<LocalEnum>(ref localKey); break;
					case 589838: reader.ReadBool(ref isHideDialog); break;


					// Unrecognized tags are skipped, and the loop goes on to read the rest of the
					// row.
					default: reader.SkipFiled(tag); break;
				}
			}
		}
	}

}

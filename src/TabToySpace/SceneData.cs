/*
 * Holds one row of the scene table and fills it from a tabtoy TableReader. Deserialize reads tags
 * until the reader reports none left and stores each known field; fields that are absent keep
 * their initial defaults.
 */
using tabtoy;
using UnityEngine;

namespace TabToySpace
{
	//Tab表 SceneData
	public class SceneData : ITableSerializable
	{
		//关卡ID
		public int ID = 0;
		//场景名
		public LocalEnum sceneName;
		//任务描述
		public LocalEnum des;
		//获得几倍奖励
		public int GetBeiShu = 0;
		//情景cost
		public string BuyCost = string.Empty;
		public LocalEnum DesTop;
		public string sceneLevelName = string.Empty;
		

		// ITableSerializable
		public void Deserialize(TableReader reader)
		{
			uint tag = 0;
			while( reader.ReadTag( ref tag ) )
			{
				switch(tag)
				{
					case 131072: reader.ReadInt32(ref ID); break;
					case 655361: reader.ReadEnum<LocalEnum>(ref sceneName); break;
					case 655362: reader.ReadEnum<LocalEnum>(ref des); break;
					case 131075: reader.ReadInt32(ref GetBeiShu); break;
					case 524292: reader.ReadString(ref BuyCost); break;
					case 655365: reader.ReadEnum<LocalEnum>(ref DesTop); break;
					case 524294: reader.ReadString(ref sceneLevelName); break;


					// Unknown tags go to SkipFiled, so rows with extra columns still load.
					default: reader.SkipFiled(tag); break;
				}
			}
		}
	}

}

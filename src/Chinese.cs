/*
 * Supplies the Chinese column of a shared 88-entry text table, indexed 0 to 87. save_words
 * forwards to set__words, which rebuilds the array. what_is_translataion then delivers one entry
 * to a GameObject by SendMessage to translated_text_is. Texts stays null, and lookups fail, until
 * save_words has run.
 */
using UnityEngine;

public class Chinese : Singleton<Chinese>
{
	/// <summary>
	/// Exposes the base Singleton&lt;Chinese&gt; field mInstance with both getter and setter.
	/// </summary>
	public static Chinese Instance
	{
		get { return mInstance; }
		set { mInstance = value; }
	}
	
	string[] Texts;
	/// <summary>
	/// Only an in-range word_no leads to a send; for example, 10 sends Texts[10], and 88 with an
	/// 88-slot array sends nothing.
	/// </summary>
	public void what_is_translataion(int word_no,GameObject reciever ){
		
		int i = 0;
		while (i < Texts.Length ) {
			if(i == word_no){
				reciever.SendMessage ("translated_text_is" ,Texts[i]);
				break;
			}
			++i;
		}
	}
	public void save_words(int word_count){
		set__words(word_count);
	}
	public void set__words(int word_count){
		// Each call allocates a fresh array; a word_count below 88 makes a later assignment throw
		// IndexOutOfRangeException.
		Texts = new string[word_count];

		Texts[0]="给我们打分";
		Texts[1]="更多游戏";
		Texts[2]="玩";
		Texts[3]="开始";
		Texts[4]="设置";
		Texts[5]="商店";
		Texts[6]="声音";
		Texts[7]="音乐";
		Texts[8]="空袭";
		Texts[9]="军医";
		Texts[10]="硬币";
		Texts[11]="购买";
		Texts[12]="升级";
		Texts[13]="夹";
		Texts[14]="放大";
		Texts[15]="损伤";
		Texts[16]="武器选择";
		Texts[17]="角色选择";
		Texts[18]="载入中";
		Texts[19]="点按开始";
		Texts[20]="游戏暂停";
		Texts[21]="下一个";
		Texts[22]="家";
		Texts[23]="重新开始";
		Texts[24]="出口";
		Texts[25]="放弃";
		Texts[26]="等级失败";
		Texts[27]="等级完成";
		Texts[28]="给我们评分未来的更新";
		Texts[29]="分享";
		Texts[30]="分享我们";
		Texts[31]="100枚硬币将添加到您的总硬币中";
		Texts[32]="你的硬币现在增加了一倍";
		Texts[33]="胜利";
		Texts[34]="成功";
		Texts[35]="出于硬币";
		Texts[36]="没有足够的硬币";
		Texts[37]="重试";
		Texts[38]="继续";
		Texts[39]="包";
		Texts[40]="背部";
		Texts[41]="下载";
		Texts[42]="隐私";
		Texts[43]="选项";
		Texts[44]="移除广告";
		Texts[45]="启用";
		Texts[46]="禁用";
		Texts[47]="等级选择";
		Texts[48]="装备";
		Texts[49]="装备";
		Texts[50]="手榴弹";
		Texts[51]="灵敏度";
		Texts[52]="关";
		Texts[53]="好";
		Texts[54]="恢复";
		Texts[55]="敌人被杀";
		Texts[56]="爆头";
		Texts[57]="硬币赚了";
		Texts[58]="武器升级";
		Texts[59]="是";
		Texts[60]="没有";
		Texts[61]="同意";
		Texts[62]="得到";
		Texts[63]="火箭";
		Texts[64]="打开";
		Texts[65]="包1";
		Texts[66]="包3";
		Texts[67]="包5";
		Texts[68]="簇1";
		Texts[69]="簇3";
		Texts[70]="簇5";
		Texts[71]="目标";
		Texts[72]="健康";
		Texts[73]="功率";
		Texts[74]="防御";
		Texts[75]="解锁水平";
		Texts[76]="锁定水平";
		Texts[77]="水平";
		Texts[78]="语言";
		Texts[79]="你喜欢这个游戏吗？";
		Texts[80]="上";
		Texts[81]="关闭";
		Texts[82]="硬币商店";
		Texts[83]="剪辑大小";
		Texts[84]="稳定性";
		Texts[85]="完成";
		Texts[86]="就像我们在FACEBOOK上一样";
		Texts[87]="分享这个游戏并与你的朋友竞争";
	}
}

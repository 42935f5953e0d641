/*
 * Fills and serves the Japanese version of an 88-entry UI text table whose indices line up with
 * the other language classes. The array is created only in set__words, which is reached through
 * save_words. what_is_translataion hands a single entry to a receiving GameObject by calling
 * translated_text_is on it through SendMessage.
 */
using UnityEngine;

public class Japanese : Singleton<Japanese>
{
	/// <summary>
	/// Passes through to the inherited mInstance field of Singleton&lt;Japanese&gt;.
	/// </summary>
	public static Japanese Instance
	{
		get { return mInstance; }
		set { mInstance = value; }
	}
	
	string[] Texts;
	/// <summary>
	/// A call before save_words has run finds Texts null and throws on Texts.Length; after it,
	/// word_no 3 sends Texts[3].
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
		// Indices 0 to 87 are written one by one below, so word_count has to be at least 88 to
		// avoid an out-of-range write.
		Texts = new string[word_count];

		Texts[0]="私たちを評価してください";
		Texts[1]="他のゲーム";
		Texts[2]="遊びます";
		Texts[3]="開始";
		Texts[4]="設定";
		Texts[5]="格納";
		Texts[6]="音";
		Texts[7]="音楽";
		Texts[8]="空爆";
		Texts[9]="衛生兵";
		Texts[10]="コイン";
		Texts[11]="購入";
		Texts[12]="アップグレード";
		Texts[13]="クリップ";
		Texts[14]="ズーム";
		Texts[15]="損傷";
		Texts[16]="武器の選択";
		Texts[17]="キャラクター選択";
		Texts[18]="ロード中";
		Texts[19]="タップして開始";
		Texts[20]="ゲーム一時停止";
		Texts[21]="次";
		Texts[22]="ホーム";
		Texts[23]="再起動";
		Texts[24]="出口";
		Texts[25]="終了する";
		Texts[26]="レベル失敗";
		Texts[27]="レベル達成";
		Texts[28]="将来のアップデートのために私達を評価しなさい";
		Texts[29]="シェア";
		Texts[30]="共有する";
		Texts[31]="100コインがあなたの総コインに追加されます";
		Texts[32]="あなたのコインは今2倍になりました";
		Texts[33]="勝利";
		Texts[34]="成功";
		Texts[35]="コイン切れ";
		Texts[36]="コインが足りない";
		Texts[37]="リトライ";
		Texts[38]="持続する";
		Texts[39]="パック";
		Texts[40]="バック";
		Texts[41]="ダウンロード";
		Texts[42]="プライバシー";
		Texts[43]="オプション";
		Texts[44]="広告を削除";
		Texts[45]="有効にする";
		Texts[46]="無効にする";
		Texts[47]="レベル選択";
		Texts[48]="装備する";
		Texts[49]="装備";
		Texts[50]="手榴弾";
		Texts[51]="感度";
		Texts[52]="閉じる";
		Texts[53]="OK";
		Texts[54]="履歴書";
		Texts[55]="敵を殺した";
		Texts[56]="ヘッド・ショット";
		Texts[57]="獲得したコイン";
		Texts[58]="武器のアップグレード";
		Texts[59]="はい";
		Texts[60]="いいえ";
		Texts[61]="同意する";
		Texts[62]="取得する";
		Texts[63]="ロケット";
		Texts[64]="開いた";
		Texts[65]="パック1";
		Texts[66]="パック3";
		Texts[67]="パック5";
		Texts[68]="クラスタ1";
		Texts[69]="クラスタ3";
		Texts[70]="クラスタ5";
		Texts[71]="目的";
		Texts[72]="健康";
		Texts[73]="力";
		Texts[74]="防衛";
		Texts[75]="レベルのロック解除";
		Texts[76]="ロックレベル";
		Texts[77]="レベル";
		Texts[78]="言語";
		Texts[79]="あなたはゲームを楽しんでいますか？";
		Texts[80]="に";
		Texts[81]="オフ";
		Texts[82]="コインショップ";
		Texts[83]="クリップサイズ";
		Texts[84]="安定";
		Texts[85]="完了";
		Texts[86]="私たちはフェイスブックのように";
		Texts[87]="このゲームを共有して友達と競争する";
	}
}

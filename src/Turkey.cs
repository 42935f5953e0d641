/*
 * Holds the Turkish strings for the Word_is entries and returns one to a requesting object through
 * SendMessage. Texts is created only by save_words, so that call must come before
 * what_is_translataion. Language_Changer makes both calls in that order on each enable, so the
 * array is rebuilt every time.
 */
using UnityEngine;

public class Turkey : Singleton<Turkey>
{
	/// <summary>
	/// Null until save_words; position i carries the string for Word_is member i.
	/// </summary>
	string [] Texts;
	/// <summary>
	/// Exposes the base Singleton field as Turkey.Instance.
	/// </summary>
	public static Turkey Instance
	{
		set{ Singleton<Turkey>.mInstance = value;}
		get{ return Singleton<Turkey>.mInstance;}
	}
	//passing words to specific game object
	public void what_is_translataion(int word_no,GameObject reciever){

		// Sends a string only when word_no is a valid index, so out-of-range numbers send nothing.
		// With 88 words, word_no 6 sends the entry for Sound.
		for (int i = 0; i < Texts.Length; i++) {
			if (i == word_no) {
				//passing to Language_changer file
				reciever.SendMessage ("translated_text_is", Texts [i]);
			}
		}
	}
	//implemanting important of words
	public void save_words(int word_count){
		set__words (word_count);
	}
	//text given to words
	public void set__words(int word_count){
		// Slots 0 to 87 are written, so word_count must be at least 88, or an assignment throws.
		Texts = new string[word_count];
		Texts[0]="Bizi değerlendirin";
		Texts[1]="Daha fazla oyun";
		Texts[2]="Oyun";
		Texts[3]="başla";
		Texts[4]="Ayarlar";
		Texts[5]="mağaza";
		Texts[6]="Ses";
		Texts[7]="Müzik";
		Texts[8]="Hava saldırısı";
		Texts[9]="doktor";
		Texts[10]="sikke";
		Texts[11]="almak";
		Texts[12]="Yükselt";
		Texts[13]="Klips";
		Texts[14]="yakınlaştırma";
		Texts[15]="Hasar";
		Texts[16]="Silah Seçimi";
		Texts[17]="Karakter seçimi";
		Texts[18]="Yükleniyor";
		Texts[19]="Başlamak için dokun";
		Texts[20]="Oyun Duraklat";
		Texts[21]="Sonraki";
		Texts[22]="Ev";
		Texts[23]="Tekrar başlat";
		Texts[24]="çıkış";
		Texts[25]="çıkmak";
		Texts[26]="Seviye geçilemedi";
		Texts[27]="Seviye tamamlandı";
		Texts[28]="Gelecekteki Güncellemeler İçin Bize Puan Verin";
		Texts[29]="hisse";
		Texts[30]="Bizimle paylaş";
		Texts[31]="Toplam jetonunuza 100 jeton eklenir.";
		Texts[32]="Madeni Paralarınız Şimdi İki Katına Çıkıyor";
		Texts[33]="Zafer";
		Texts[34]="başarı";
		Texts[35]="Madeni Paraların Dışı";
		Texts[36]="Yeterli bozuk para yok";
		Texts[37]="Tekrar dene";
		Texts[38]="Devam et";
		Texts[39]="paket";
		Texts[40]="Geri";
		Texts[41]="İndir";
		Texts[42]="Gizlilik";
		Texts[43]="Seçenekler";
		Texts[44]="reklamları kaldırmak";
		Texts[45]="etkinleştirme";
		Texts[46]="Devre dışı";
		Texts[47]="Seviye Seçimi";
		Texts[48]="Donatmak";
		Texts[49]="Donatılmış";
		Texts[50]="El bombası";
		Texts[51]="Duyarlılık";
		Texts[52]="Kapat";
		Texts[53]="tamam";
		Texts[54]="Devam et";
		Texts[55]="Düşmanlar öldürüldü";
		Texts[56]="kafadan vuruş";
		Texts[57]="Kazanılan Paralar";
		Texts[58]="SİLAH YÜKSELTME";
		Texts[59]="Evet";
		Texts[60]="Yok hayır";
		Texts[61]="anlaşmak";
		Texts[62]="Almak";
		Texts[63]="Roket";
		Texts[64]="Açık";
		Texts[65]="paket 1";
		Texts[66]="paket 3";
		Texts[67]="paket 5";
		Texts[68]="küme 1";
		Texts[69]="küme 3";
		Texts[70]="küme 5";
		Texts[71]="Hedefler";
		Texts[72]="Sağlık";
		Texts[73]="Güç";
		Texts[74]="Savunma";
		Texts[75]="Seviye kilidini";
		Texts[76]="kilitli seviye";
		Texts[77]="seviye";
		Texts[78]="duujjil";
		Texts[79]="Oyundan hoşlanıyor musunuz?";
		Texts[80]="AÇIK";
		Texts[81]="KAPALI";
		Texts[82]="Madeni Para Dükkanı";
		Texts[83]="Klip boyutu";
		Texts[84]="istikrar";
		Texts[85]="tamam";
		Texts[86]="FACEBOOK'TA BİZİ GİBİ";
		Texts[87]="Bu oyunu paylaş ve arkadaşlarınla \u200B\u200Byarış";
	}
}

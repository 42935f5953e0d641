/*
 * Keeps the Indonesian strings for the same index-numbered UI text table that the other language
 * classes fill. save_words must run before any lookup, because it reaches set__words, the only
 * place Texts is assigned. what_is_translataion then looks up one index and reports it by
 * SendMessage to translated_text_is on the receiver, so the receiving object needs a method of
 * that name.
 */
using UnityEngine;

public class Indonesia : Singleton<Indonesia>
{
	/// <summary>
	/// Getter and setter both go straight to mInstance from Singleton&lt;Indonesia&gt;; setting it
	/// to another object changes which instance later callers reach.
	/// </summary>
	public static Indonesia Instance
	{
		get { return mInstance; }
		set { mInstance = value; }
	}
	
	string[] Texts;
	/// <summary>
	/// When word_no falls outside 0 to Texts.Length-1, the loop simply ends with no message, so the
	/// receiver keeps whatever text it already had.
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
		// With word_count 88 the array holds exactly indices 0 to 87; with 100, indices 88 to 99
		// remain null, and sending one of them passes a null string.
		Texts = new string[word_count];

		Texts[0]="nilai kami";
		Texts[1]="Lebih banyak permainan";
		Texts[2]="Bermain";
		Texts[3]="Mulai";
		Texts[4]="Pengaturan";
		Texts[5]="Toko";
		Texts[6]="suara";
		Texts[7]="musik";
		Texts[8]="Serangan udara";
		Texts[9]="medis";
		Texts[10]="koin";
		Texts[11]="membeli";
		Texts[12]="Meningkatkan";
		Texts[13]="Klip";
		Texts[14]="mendapat secara gratis";
		Texts[15]="Kerusakan";
		Texts[16]="Seleksi Senjata";
		Texts[17]="Pemilihan Karakter";
		Texts[18]="Pemuatan";
		Texts[19]="Ketuk Untuk Mulai";
		Texts[20]="Jeda Game";
		Texts[21]="Berikutnya";
		Texts[22]="Rumah";
		Texts[23]="Mengulang kembali";
		Texts[24]="Keluar";
		Texts[25]="Berhenti";
		Texts[26]="Level Gagal";
		Texts[27]="Level selesai";
		Texts[28]="Nilai Kami Untuk Pembaruan Masa Depan";
		Texts[29]="Bagikan";
		Texts[30]="Bagikan Kami";
		Texts[31]="100 Koin ditambahkan ke total koin Anda";
		Texts[32]="Koin Anda Digandakan Sekarang";
		Texts[33]="Kemenangan";
		Texts[34]="Keberhasilan";
		Texts[35]="Kehabisan Koin";
		Texts[36]="Bukan Koin Yang Cukup";
		Texts[37]="Mencoba kembali";
		Texts[38]="Terus";
		Texts[39]="Pak";
		Texts[40]="Kembali";
		Texts[41]="Unduh";
		Texts[42]="Pribadi";
		Texts[43]="Pilihan";
		Texts[44]="Hilangkan iklan";
		Texts[45]="Memungkinkan";
		Texts[46]="Nonaktifkan";
		Texts[47]="Seleksi Tingkat";
		Texts[48]="Melengkapi";
		Texts[49]="Dilengkapi";
		Texts[50]="Granat";
		Texts[51]="Kepekaan";
		Texts[52]="Dekat";
		Texts[53]="baik";
		Texts[54]="Lanjut";
		Texts[55]="Musuh terbunuh";
		Texts[56]="Tertembak di kepala";
		Texts[57]="Koin Yang Dihasilkan";
		Texts[58]="PENINGKATAN SENJATA";
		Texts[59]="iya nih";
		Texts[60]="Tidak";
		Texts[61]="Setuju";
		Texts[62]="Mendapatkan";
		Texts[63]="Roket";
		Texts[64]="Buka";
		Texts[65]="pak 1";
		Texts[66]="pak 3";
		Texts[67]="pak 5";
		Texts[68]="Gugus 1";
		Texts[69]="Gugus 3";
		Texts[70]="Gugus 5";
		Texts[71]="Tujuan";
		Texts[72]="Kesehatan";
		Texts[73]="Kekuasaan";
		Texts[74]="Pertahanan";
		Texts[75]="Buka kunci level";
		Texts[76]="tingkat terkunci";
		Texts[77]="Tingkat";
		Texts[78]="Bahasa";
		Texts[79]="Apakah Anda Menikmati Permainan?";
		Texts[80]="DI";
		Texts[81]="MATI";
		Texts[82]="Toko Koin";
		Texts[83]="Ukuran klip";
		Texts[84]="Stabilitas";
		Texts[85]="Selesai";
		Texts[86]="SUKAI KAMI DI FACEBOOK";
		Texts[87]="bagikan game ini dan bersainglah dengan teman-teman Anda";
	}
}

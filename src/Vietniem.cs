/*
 * Holds the Vietnamese strings for the Word_is entries and sends one back to a requesting object
 * with SendMessage. save_words builds Texts, so it has to precede what_is_translataion.
 * Language_Changer calls the two in that order on each enable, so the array is rebuilt every time.
 */
using UnityEngine;

public class Vietniem : Singleton<Vietniem>
{
	/// <summary>
	/// Null before save_words; entry i belongs to Word_is member i.
	/// </summary>
	string [] Texts;
	/// <summary>
	/// Exposes the base Singleton field as Vietniem.Instance.
	/// </summary>
	public static Vietniem Instance
	{
		set{ Singleton<Vietniem>.mInstance = value;}
		get{ return Singleton<Vietniem>.mInstance;}
	}
	//passing words to specific game object
	public void what_is_translataion(int word_no,GameObject reciever){

		// Only an index inside the array matches, so a bad word_no sends nothing. With 88 words,
		// word_no 7 sends the entry for Music.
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
		// Indices 0 to 87 are assigned, so word_count below 88 throws on assignment, and unused
		// extra slots stay null.
		Texts = new string[word_count];
		Texts[0]="đánh giá chúng tôi";
		Texts[1]="Thêm những trò chơi khác";
		Texts[2]="Chơi";
		Texts[3]="Khởi đầu";
		Texts[4]="Cài đặt";
		Texts[5]="Cửa hàng";
		Texts[6]="Âm thanh";
		Texts[7]="Âm nhạc";
		Texts[8]="Không kích";
		Texts[9]="cứu thương";
		Texts[10]="đồng tiền";
		Texts[11]="mua";
		Texts[12]="Nâng cấp";
		Texts[13]="Kẹp";
		Texts[14]="Thu phóng";
		Texts[15]="Hư hại";
		Texts[16]="Lựa chọn vũ khí";
		Texts[17]="Lựa chọn nhân vật";
		Texts[18]="Tải";
		Texts[19]="Nhấn để bắt đầu";
		Texts[20]="Tạm dừng trò chơi";
		Texts[21]="Kế tiếp";
		Texts[22]="Nhà";
		Texts[23]="Khởi động lại";
		Texts[24]="Lối thoát hiểm";
		Texts[25]="Thoát";
		Texts[26]="Cấp độ thất bại";
		Texts[27]="Cấp độ hoàn thành";
		Texts[28]="Đánh giá chúng tôi để cập nhật trong tương lai";
		Texts[29]="Chia sẻ";
		Texts[30]="Chia sẻ với chúng tôi";
		Texts[31]="100 xu được thêm vào tổng số tiền của bạn";
		Texts[32]="Tiền của bạn được nhân đôi ngay bây giờ";
		Texts[33]="Chiến thắng";
		Texts[34]="Sự thành công";
		Texts[35]="Hết tiền";
		Texts[36]="Không đủ xu";
		Texts[37]="Thử lại";
		Texts[38]="Tiếp tục";
		Texts[39]="Đóng gói";
		Texts[40]="Trở lại";
		Texts[41]="Tải về";
		Texts[42]="Riêng tư";
		Texts[43]="Tùy chọn";
		Texts[44]="Loại bỏ các quảng cáo";
		Texts[45]="Kích hoạt";
		Texts[46]="Vô hiệu hóa";
		Texts[47]="Lựa chọn cấp độ";
		Texts[48]="Trang bị";
		Texts[49]="Được trang bị";
		Texts[50]="Lựu đạn";
		Texts[51]="Nhạy cảm";
		Texts[52]="Gần";
		Texts[53]="được";
		Texts[54]="Tiếp tục";
		Texts[55]="Kẻ địch đã bị giết";
		Texts[56]="bắn đầu";
		Texts[57]="Tiền xu kiếm được";
		Texts[58]="WEAPON NÂNG CẤP";
		Texts[59]="Vâng";
		Texts[60]="Không";
		Texts[61]="Đồng ý";
		Texts[62]="Được";
		Texts[63]="Tên lửa";
		Texts[64]="Mở";
		Texts[65]="gói 1";
		Texts[66]="gói 3";
		Texts[67]="gói 5";
		Texts[68]="Cụm 1";
		Texts[69]="Cụm 3";
		Texts[70]="Cụm 5";
		Texts[71]="Mục tiêu";
		Texts[72]="Sức khỏe";
		Texts[73]="Quyền lực";
		Texts[74]="Phòng thủ";
		Texts[75]="Mở khóa cấp";
		Texts[76]="mức khóa";
		Texts[77]="Cấp độ";
		Texts[78]="Ngôn ngữ";
		Texts[79]="Bạn có thích trò chơi không?";
		Texts[80]="TRÊN";
		Texts[81]="TẮT";
		Texts[82]="Cửa hàng tiền xu";
		Texts[83]="Kích cở clip";
		Texts[84]="Ổn định";
		Texts[85]="Làm xong";
		Texts[86]="THÍCH CHÚNG TÔI TRÊN FACEBOOK";
		Texts[87]="share this game and compete with your friends";
	
	}
}

/*
 * Holds the Arabic strings of an indexed UI text table and hands one out on request. A caller
 * first runs save_words, which just forwards to set__words, to build the array. It then calls
 * what_is_translataion with an index and a target GameObject. The string does not come back as a
 * return value: Unity's SendMessage delivers it as a call to translated_text_is on that object.
 * Indices 0 to 87 are filled, so the same number picks the matching entry in each of the other
 * language classes.
 */
using UnityEngine;

public class Arabic : Singleton<Arabic>
{
	/// <summary>
	/// Reads and writes the mInstance field inherited from Singleton&lt;Arabic&gt;, so assigning
	/// here replaces the shared instance.
	/// </summary>
	public static Arabic Instance
	{
		get { return mInstance; }
		set { mInstance = value; }
	}
	
	string[] Texts;

	/// <summary>
	/// Scanning i upward and stopping at word_no amounts to Texts[word_no]. For example, word_no 5
	/// sends Texts[5], while a negative index or one at or past Texts.Length sends nothing at all.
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
		// word_count must be at least 88, or the write to Texts[87] throws; any extra slots stay
		// null.
		Texts = new string[word_count];

		Texts[0]="قيمنا";
		Texts[1]="المزيد من الألعاب";
		Texts[2]="لعب";
		Texts[3]="بداية";
		Texts[4]="الإعدادات";
		Texts[5]="متجر";
		Texts[6]="صوت";
		Texts[7]="موسيقى";
		Texts[8]="ضربة جوية";
		Texts[9]="مسعف";
		Texts[10]="عملة";
		Texts[11]="يشترى";
		Texts[12]="تطوير";
		Texts[13]="قصاصة";
		Texts[14]="زوم";
		Texts[15]="ضرر";
		Texts[16]="اختيار السلاح";
		Texts[17]="اختيار الشخصية";
		Texts[18]="جار التحميل";
		Texts[19]="اضغط لبدء";
		Texts[20]="لعبة وقفة";
		Texts[21]="التالى";
		Texts[22]="الصفحة الرئيسية";
		Texts[23]="إعادة بدء";
		Texts[24]="ىخرج";
		Texts[25]="استقال";
		Texts[26]="فشل المستوى";
		Texts[27]="اكتمال المستوى";
		Texts[28]="معدل بنا للحصول على التحديثات المستقبلية";
		Texts[29]="شارك";
		Texts[30]="شاركنا";
		Texts[31]="تتم إضافة 100 قطعة نقدية إلى مجموع العملات المعدنية";
		Texts[32]="تضاعف عملاتك الآن";
		Texts[33]="نصر";
		Texts[34]="نجاح";
		Texts[35]="من العملات";
		Texts[36]="لا يكفي عملات";
		Texts[37]="إعادة المحاولة";
		Texts[38]="استمر";
		Texts[39]="حزمة";
		Texts[40]="الى الخلف";
		Texts[41]="تحميل";
		Texts[42]="الإجمالية";
		Texts[43]="خيارات";
		Texts[44]="ازالة الاعلانات";
		Texts[45]="مكن";
		Texts[46]="تعطيل";
		Texts[47]="اختيار المستوى";
		Texts[48]="تجهيز";
		Texts[49]="مجهزة";
		Texts[50]="قنبلة يدوية";
		Texts[51]="حساسية";
		Texts[52]="قريب";
		Texts[53]="حسنا";
		Texts[54]="استئنف";
		Texts[55]="قتل أعداء";
		Texts[56]="صورة للوجه";
		Texts[57]="عملات المكتسبة";
		Texts[58]="سلاح الترقية";
		Texts[59]="نعم فعلا";
		Texts[60]="لا";
		Texts[61]="يوافق على";
		Texts[62]="احصل على";
		Texts[63]="صاروخ";
		Texts[64]="افتح";
		Texts[65]="حزمة 1";
		Texts[66]="حزمة 3";
		Texts[67]="حزمة 5";
		Texts[68]="العنقودية 1";
		Texts[69]="العنقودية 3";
		Texts[70]="العنقودية 5";
		Texts[71]="الأهداف";
		Texts[72]="الصحة";
		Texts[73]="قوة";
		Texts[74]="دفاع";
		Texts[75]="فتح المستوى";
		Texts[76]="مستوى مغلق";
		Texts[77]="مستوى";
		Texts[78]="اللغات";
		Texts[79]="هل تستمتع باللعبة؟";
		Texts[80]="على";
		Texts[81]="إيقاف";
		Texts[82]="متجر العملات";
		Texts[83]="حجم المقطع";
		Texts[84]="المزيد";
		Texts[85]="فعله";
		Texts[86]="اعجب بنا على الفيسبوك";
		Texts[87]="مشاركة هذه اللعبة والتنافس مع أصدقائك";
	}
}

/*
 * Holds the Russian strings for the Word_is entries and sends one back to a requesting object.
 * save_words must run before what_is_translataion, because it allocates and fills Texts.
 * Language_Changer calls the two in that order on every enable, so the array is rebuilt each time.
 */
using UnityEngine;

public class Russia : Singleton<Russia>
{
	/// <summary>
	/// Null until save_words runs; index i holds the string for Word_is member i.
	/// </summary>
	string [] Texts;
	/// <summary>
	/// Wraps the base Singleton field so callers reach this object as Russia.Instance.
	/// </summary>
	public static Russia Instance
	{
		set{ Singleton<Russia>.mInstance = value;}
		get{ return Singleton<Russia>.mInstance;}
	}
	//passing words to specific game object
	public void what_is_translataion(int word_no,GameObject reciever){

		// Sends Texts[word_no] only when word_no lies inside the array; a negative or too large
		// index sends nothing. With word_count 88, index 2 sends the entry for Play.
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
		// Indices 0 to 87 are filled, so word_count below 88 makes an assignment throw, and any
		// extra slots stay null.
		Texts = new string[word_count];
		Texts[0]="оцените нас";
		Texts[1]="Больше игр";
		Texts[2]="Играть";
		Texts[3]="Начните";
		Texts[4]="настройки";
		Texts[5]="хранить";
		Texts[6]="звук";
		Texts[7]="Музыка";
		Texts[8]="Воздушный удар";
		Texts[9]="медик";
		Texts[10]="монета";
		Texts[11]="купить";
		Texts[12]="Обновить";
		Texts[13]="клип";
		Texts[14]="Увеличить";
		Texts[15]="Повреждение";
		Texts[16]="Выбор оружия";
		Texts[17]="Выбор персонажа";
		Texts[18]="загрузка";
		Texts[19]="Нажмите, чтобы начать";
		Texts[20]="Пауза игры";
		Texts[21]="следующий";
		Texts[22]="Главная";
		Texts[23]="Запустить снова";
		Texts[24]="Выход";
		Texts[25]="Уволиться";//quit
		Texts[26]="Уровень провален";
		Texts[27]="Уровень пройден";
		Texts[28]="Оцените нас для будущих обновлений";
		Texts[29]="Поделиться";
		Texts[30]="Поделись с нами";
		Texts[31]="100 монет добавляются к вашему общему количеству монет";
		Texts[32]="Ваши монеты теперь удвоились";
		Texts[33]="победа";
		Texts[34]="успех";
		Texts[35]="Из монет";
		Texts[36]="Недостаточно монет";
		Texts[37]="снова разбирать";
		Texts[38]="Продолжить";
		Texts[39]="пак";//Pack
		Texts[40]="назад";
		Texts[41]="Скачать";//Download
		Texts[42]="Конфиденциальность";
		Texts[43]="Опции";
		Texts[44]="Убрать рекламу";
		Texts[45]="включить";
		Texts[46]="запрещать";
		Texts[47]="Выбор уровня";
		Texts[48]="оснащать";
		Texts[49]="Оборудовано";
		Texts[50]="граната";
		Texts[51]="чувствительность";
		Texts[52]="близко";
		Texts[53]="Хорошо";
		Texts[54]="Продолжить";//Resume
		Texts[55]="Враги убиты";
		Texts[56]="Выстрел в голову";
		Texts[57]="Заработанные монеты";
		Texts[58]="ОБНОВЛЕНИЕ ОРУЖИЯ";
		Texts[59]="да";
		Texts[60]="нет";
		Texts[61]="Согласен";
		Texts[62]="Получить";
		Texts[63]="ракета";
		Texts[64]="открыто";
		Texts[65]="пакет 1";
		Texts[66]="пакет 3";
		Texts[67]="пакет 5";
		Texts[68]="кластер 1";
		Texts[69]="кластер 3";
		Texts[70]="кластер 5";
		Texts[71]="Цели";
		Texts[72]="Здоровье";
		Texts[73]="Мощность";
		Texts[74]="Защита";
		Texts[75]="Разблокировать уровень";
		Texts[76]="заблокированный уровень";
		Texts[77]="уровень";
		Texts[78]="Языки";
		Texts[79]="Вам нравится игра?";
		Texts[80]="НА";
		Texts[81]="OFF";
		Texts[82]="Магазин монет";
		Texts[83]="Размер клипа";
		Texts[84]="стабильность";
		Texts[85]="Готово";
		Texts[86]="ПОСТАВЬТЕ НАМ ЛАЙК НА ФЕЙСБУКЕ";
		Texts[87]="поделитесь этой игрой и соревнуйтесь с друзьями";

	}
}

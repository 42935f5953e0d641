/*
 * Holds the Spanish strings for the Word_is entries and returns one to a requesting object by
 * SendMessage. save_words has to run first, because it allocates and fills Texts. Language_Changer
 * calls save_words and then what_is_translataion on every enable, so the array is rebuilt each
 * time.
 */
using UnityEngine;

public class Spanish : Singleton<Spanish>
{
	/// <summary>
	/// Stays null until save_words runs; entry i is the string for Word_is member i.
	/// </summary>
	string [] Texts;
	/// <summary>
	/// Exposes the base Singleton field as Spanish.Instance.
	/// </summary>
	public static Spanish Instance
	{
		set{ Singleton<Spanish>.mInstance = value;}
		get{ return Singleton<Spanish>.mInstance;}
	}
	//passing words to specific game object
	public void what_is_translataion(int word_no,GameObject reciever){

		// Only an index inside the array matches, so an out-of-range word_no sends nothing. With
		// word_count 88, word_no 3 sends the entry for Start.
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
		// Entries 0 to 87 are assigned, so a word_count under 88 throws on the first missing
		// index, and a larger count leaves the tail null.
		Texts = new string[word_count];
		Texts[0]="Nos califica";
		Texts[1]="Más juegos";
		Texts[2]="Jugar";
		Texts[3]="comienzo";
		Texts[4]="Ajustes";
		Texts[5]="Almacenar";
		Texts[6]="Sonar";
		Texts[7]="Música";
		Texts[8]="Ataque aéreo";
		Texts[9]="médico";
		Texts[10]="acuñar";
		Texts[11]="comprar";
		Texts[12]="Mejorar";
		Texts[13]="Acortar";
		Texts[14]="Enfocar";
		Texts[15]="Dañar";
		Texts[16]="Selección de armas";
		Texts[17]="Selección de personajes";
		Texts[18]="Cargando";
		Texts[19]="Toque para comenzar";
		Texts[20]="Pausa del juego";
		Texts[21]="Siguiente";
		Texts[22]="Casa";
		Texts[23]="Reiniciar";
		Texts[24]="Salida";
		Texts[25]="Dejar";
		Texts[26]="Nivel fracasado";
		Texts[27]="Nivel completado";
		Texts[28]="Califíquenos para futuras actualizaciones";
		Texts[29]="Compartir";
		Texts[30]="Compartenos";
		Texts[31]="Se añaden 100 monedas a tu total de monedas";
		Texts[32]="Tus monedas se duplican ahora";
		Texts[33]="Victoria";
		Texts[34]="Éxito";
		Texts[35]="Fuera de las monedas";
		Texts[36]="No hay suficientes monedas";
		Texts[37]="Procesar de nuevo";
		Texts[38]="Continuar";
		Texts[39]="Paquete";
		Texts[40]="Espalda";
		Texts[41]="Descargar";
		Texts[42]="Intimidad";
		Texts[43]="Opciones";
		Texts[44]="Quitar anuncios";
		Texts[45]="Habilitar";
		Texts[46]="Inhabilitar";
		Texts[47]="Selección de nivel";
		Texts[48]="Equipar";
		Texts[49]="Equipado";
		Texts[50]="Granada";
		Texts[51]="Sensibilidad";
		Texts[52]="Cerrar";
		Texts[53]="De acuerdo";
		Texts[54]="Currículum";
		Texts[55]="Enemigos asesinados";
		Texts[56]="Disparo a la cabeza";
		Texts[57]="Monedas ganadas";
		Texts[58]="ACTUALIZACIÓN DE ARMAS";
		Texts[59]="Sí";
		Texts[60]="No";
		Texts[61]="De acuerdo";
		Texts[62]="Obtener";
		Texts[63]="Cohete";
		Texts[64]="Abierto";
		Texts[65]="paquete 1";
		Texts[66]="paquete 3";
		Texts[67]="paquete 5";
		Texts[68]="Racimo 1";
		Texts[69]="Racimo 3";
		Texts[70]="Racimo 5";
		Texts[71]="Los objetivos";
		Texts[72]="Salud";
		Texts[73]="Poder";
		Texts[74]="Defensa";
		Texts[75]="Desbloquear nivel";
		Texts[76]="nivel bloqueado";
		Texts[77]="Nivel";
		Texts[78]="Idiomas";
		Texts[79]="¿Disfrutas del juego?";
		Texts[80]="EN";
		Texts[81]="APAGADO";
		Texts[82]="Tienda de monedas";
		Texts[83]="Tamaño del clip";
		Texts[84]="Estabilidad";
		Texts[85]="Hecho";
		Texts[86]="Nos gusta en Facebook";
		Texts[87]="comparte este juego y compite con tus amigos";
	
	}
}

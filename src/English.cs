/*
 * Builds and serves the English entries of the game's numbered UI text table. Callers run
 * save_words, which passes word_count straight to set__words to allocate Texts and fill indices 0
 * through 87. They then ask for entries with what_is_translataion. The answer is pushed, not
 * returned: Unity's SendMessage invokes translated_text_is on every script of the receiver
 * GameObject with the chosen string.
 */
using UnityEngine;

public class English : Singleton<English>
{
	/// <summary>
	/// Wraps the inherited mInstance so any code can read or swap the shared English instance.
	/// </summary>
	public static English Instance
	{
		get { return mInstance; }
		set { mInstance = value; }
	}
	
	string[] Texts;
	/// <summary>
	/// The loop stops on the first i equal to word_no, so the cost grows with the index; word_no 20
	/// takes 21 checks before sending Texts[20].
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
		// Texts is replaced, not extended, so calling this again discards earlier entries;
		// word_count must cover index 87, and slots past it stay null.
		Texts = new string[word_count];
		
		Texts[0]="Rate US";
		Texts[1]="More Games";
		Texts[2]="Play";
		Texts[3]="Start";
		Texts[4]="Settings";
		Texts[5]="Store";
		Texts[6]="Sound";
		Texts[7]="Music";
		Texts[8]="Airstike";
		Texts[9]="Medic";
		Texts[10]="Coins";
		Texts[11]="Buy";
		Texts[12]="Upgrade";
		Texts[13]="Clip";
		Texts[14]="Zoom";
		Texts[15]="Damage";
		Texts[16]="Weapon Selection";
		Texts[17]="Character Selection";
		Texts[18]="Loading";
		Texts[19]="Tap To Start";
		Texts[20]="Game Pause";
		Texts[21]="Next";
		Texts[22]="Home";
		Texts[23]="Restart";
		Texts[24]="Exit";
		Texts[25]="Quit";
		Texts[26]="Level Failed";
		Texts[27]="Level Completed";
		Texts[28]="Rate Us For Future Updates";
		Texts[29]="Share";
		Texts[30]="Share Us";
		Texts[31]="100 Coins are added to your total coins";
		Texts[32]="Your Coins Are Doubled Now";
		Texts[33]="Victory";
		Texts[34]="Success";
		Texts[35]="Out of Coins";
		Texts[36]="Not Enough Coins";
		Texts[37]="Retry";
		Texts[38]="Continue";
		Texts[39]="Pack";
		Texts[40]="Back";
		Texts[41]="Download";
		Texts[42]="Privacy";
		Texts[43]="Options";
		Texts[44]="Remove Ads";
		Texts[45]="Enable";
		Texts[46]="Disable";
		Texts[47]="Level Selection";
		Texts[48]="Equip";
		Texts[49]="Equiped";
		Texts[50]="Grenade";
		Texts[51]="Sensitivity";
		Texts[52]="Close";
		Texts[53]="OK";
		Texts[54]="Resume";
		Texts[55]="Enemies Killed";
		Texts[56]="Headshots";
		Texts[57]="Coins Earned";
		Texts[58]="Weapon Upgrade";
		Texts[59]="Yes";
		Texts[60]="No";
		Texts[61]="Agree";
		Texts[62]="Get";
		Texts[63]="Rocket";
		Texts[64]="Open";
		Texts[65]="Pack 1";
		Texts[66]="Pack 3";
		Texts[67]="Pack 5";
		Texts[68]="Cluster 1";
		Texts[69]="Cluster 3";
		Texts[70]="Cluster 5";
		Texts[71]="Objectives";
		Texts[72]="Health";
		Texts[73]="Power";
		Texts[74]="Defence";
		Texts[75]="Unlock Level";
		Texts[76]="Locked Level";
		Texts[77]="Level";
		Texts[78]="Langauges";
		Texts[79]="Do you Enjoy the Game?";
		Texts[80]="ON";
		Texts[81]="OFF";
		Texts[82]="Coins Shop";
		Texts[83]="Clip Size";
		Texts[84]="Stability";
		Texts[85]="Done";
		Texts[86]="Like us On Facebook";
		Texts[87]="share this game and compete with your friends";
	}
}

/*
 * Shows the current level's briefing in two stages, using the saved LevelNumber to pick both the
 * text and the voice clip. Start calls Instr, which shows DownImageText, sets a clip from First
 * and a first message, then schedules Func1 five seconds later. Func1 swaps to the clip from
 * Second and a follow-up message, then schedules Func2, which hides the panel five seconds after
 * that. A clip only starts when the level audio, checkpoint sound and win sound are all silent.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstructionScreen : MonoBehaviour {

	public GameObject DownImageText;
	public Text Instruction;
	public AudioSource LevelAudios;
	public AudioClip[] First;
	public AudioClip[] Second;
	public AudioSource Chkpt;
	public AudioSource youwin;

	void Start () {
		Instr ();
	}
	

	void Update () {
	
	}
	void Func1()
	{
		AudioSource LAud = LevelAudios.GetComponent<AudioSource> ();
		// LevelNumber indexes the array directly, so Second needs an entry at every level number
		// in use, including index 0 when nothing is saved, because GetInt then returns 0.
		LAud.clip = Second[PlayerPrefs.GetInt("LevelNumber")];
		// Skipping Play here keeps the voice from starting over a checkpoint or win sound; the
		// clip is still assigned.
		if (LAud.isPlaying == false && Chkpt.isPlaying == false && youwin.isPlaying == false) {
			LAud.Play ();
		}
		// Levels 7 and 11 set an empty string, blanking the text for the last five seconds.
		if (PlayerPrefs.GetInt("LevelNumber") == 1) {
			Instruction.text = "Move Through 2 cylindrical checkpoints ";
		
		} else if (PlayerPrefs.GetInt("LevelNumber") == 2) {
			Instruction.text = "Captain, Give Rescue To man, he is in Danger!";

		} else if (PlayerPrefs.GetInt("LevelNumber") == 3) {
			Instruction.text = "Air Race";

		} else if (PlayerPrefs.GetInt("LevelNumber") == 4) {
			Instruction.text = "You need to collect water, Fly through Ring to collect water";

		} else if (PlayerPrefs.GetInt("LevelNumber") == 5){
		
			Instruction.text = "Good Job, Pilot its Time to Land";

		} else if (PlayerPrefs.GetInt("LevelNumber") == 6){
		
			Instruction.text = "fly near the lighthouse, so the passenger can see it.";

		} else if (PlayerPrefs.GetInt("LevelNumber") == 7){
		
			Instruction.text = "";

		} else if (PlayerPrefs.GetInt("LevelNumber") == 8){

			Instruction.text = "Good day!";

		} else if (PlayerPrefs.GetInt("LevelNumber") == 9){
		
			Instruction.text = "Today's weather is perfect";

		} else if (PlayerPrefs.GetInt("LevelNumber") == 10){
		
			Instruction.text = "check your Radar";	

		} else if (PlayerPrefs.GetInt("LevelNumber") == 11){
		
			Instruction.text = "";	

		} else if (PlayerPrefs.GetInt("LevelNumber") == 12){
		
			Instruction.text = "Time is too less";	

		}
		// Scheduled for every level number, so the panel hides even when no text branch matched.
		Invoke ("Func2", 5);
	}
	void Func2()
	{
		DownImageText.SetActive (false);
	}
	/// <summary>
	/// Func1, and with it the hiding of the panel, is only scheduled for levels 1 to 12; any other
	/// number leaves DownImageText showing with whatever text it already had.
	/// </summary>
	public void Instr(){
		DownImageText.SetActive (true);
		AudioSource LAud = LevelAudios.GetComponent<AudioSource> ();
		LAud.clip = First[PlayerPrefs.GetInt("LevelNumber")];
		if (LAud.isPlaying == false && Chkpt.isPlaying == false && youwin.isPlaying == false) {
			LAud.Play ();
		}
		if (PlayerPrefs.GetInt("LevelNumber") == 1) {
			Instruction.text = "Captain, Handle the plane Carefully!";
			Invoke ("Func1", 5);
		
		} else if (PlayerPrefs.GetInt("LevelNumber") == 2) {
			Instruction.text = "Captain, Move Through cylindrical checkpoints ";
			Invoke ("Func1", 5);
	
		} else if (PlayerPrefs.GetInt("LevelNumber") == 3) {
			Instruction.text = "good Afternoon, Pilot";
			Invoke ("Func1", 5);
	
		} else if (PlayerPrefs.GetInt("LevelNumber") == 4) {
			Instruction.text = "Fire Fighter";
			Invoke ("Func1", 5);

		} else if (PlayerPrefs.GetInt("LevelNumber") == 5){
		
			Instruction.text = "Authorization received from Control tower";
			Invoke ("Func1", 5);

		} else if (PlayerPrefs.GetInt("LevelNumber") == 6){
		
			Instruction.text = "City Tour";
			Invoke ("Func1", 5);

		} else if (PlayerPrefs.GetInt("LevelNumber") == 7){
		
			Instruction.text = "Secret Mission";
			Invoke ("Func1", 5);

		} else if (PlayerPrefs.GetInt("LevelNumber") == 8){
		
			Instruction.text = "Check your radar for coordinates.";
			Invoke ("Func1", 5);

		} else if (PlayerPrefs.GetInt("LevelNumber") == 9){
		
			Instruction.text = "Pilot, make sure you pass through rings";
			Invoke ("Func1", 5);

		} else if (PlayerPrefs.GetInt("LevelNumber") == 10){
		
			Instruction.text = "Pilot, you have to pass through every point";
			Invoke ("Func1", 5);

		} else if (PlayerPrefs.GetInt("LevelNumber") == 11){
		
			Instruction.text = "Authorization received from control tower";
			Invoke ("Func1", 5);

		} else if (PlayerPrefs.GetInt("LevelNumber") == 12){
		
			Instruction.text = "Rescue in Time";
			Invoke ("Func1", 5);

		}
	}
}

/*
 * Draws a centred level-select grid of three columns of ten boards plus a Random Play bar, and
 * loads the chosen scene by build index. A board is a clickable button only when currentLevel, the
 * saved "CurrentLevel" minus 4, exceeds its place in the list; otherwise it is an inert box with
 * the same label. Board k overall (1 to 30) loads scene k + 4, so boards span scenes 5 to 34. Skin
 * and layout size depend on screen width and are recomputed on every OnGUI call.
 */
using UnityEngine;

public class StageMenu : MonoBehaviour {
	public GUISkin smallMobileSkin;
	public GUISkin largeMobileSkin;
	private float uiSF = 0f; 
	
	private int currentLevel;
	private int groupWidth;
	private int groupHeight;

void Awake(){
// In the Windows editor currentLevel is fixed at 30, which passes every threshold below and
// unlocks all boards and Random Play.
if(Application.platform == RuntimePlatform.WindowsEditor)
	currentLevel = 30;
	else
currentLevel = PlayerPrefs.GetInt("CurrentLevel") - 4;
} // Awake()


void OnGUI(){
// Screens 575 pixels wide or less get the small skin, scale 0.89 and a 350x500 group; wider ones
// get the large skin, scale 1.8 and a 600x1000 group.
if(Screen.width <= 575){
         GUI.skin = smallMobileSkin;
         uiSF = 0.89f;
         groupWidth = 350;
         groupHeight = 500;
         }
	  else{
		  GUI.skin = largeMobileSkin;
		  uiSF = 1.8f;
		  groupWidth = 600;
         groupHeight = 1000;
		   }
 
// The group is centred on screen, and every Rect inside it is relative to the group's top-left
// corner.
GUI.BeginGroup(new Rect(Screen.width / 2 - groupWidth / 2, Screen.height / 2 - groupHeight / 2,groupWidth, groupHeight));

// Cells are 100x40 units times uiSF and rows step 50 units from y 10, so row ten ends at 500
// units, 445 pixels on the small layout inside its 500 pixel group.
if(GUI.Button(new Rect(10 * uiSF,10 * uiSF,100 * uiSF,40 * uiSF),"Sector 1\nBoard 01"))
{
Application.LoadLevel(5); // give a number to a level in build settings
}
// Each threshold is the board number minus one, so Board 02 needs currentLevel of at least 2.
if(currentLevel > 1){
if(GUI.Button(new Rect(10 * uiSF,60 * uiSF,100 * uiSF,40 * uiSF),"Sector 1\nBoard 02"))
{
Application.LoadLevel(6);
}
}
else GUI.Box(new Rect(10 * uiSF,60 * uiSF,100 * uiSF,40 * uiSF),"Sector 1\nBoard 02");

if(currentLevel > 2){
if(GUI.Button(new Rect(10 * uiSF,110 * uiSF,100 * uiSF,40 * uiSF),"Sector 1\nBoard 03"))
{
Application.LoadLevel(7);
}
}
else GUI.Box(new Rect(10 * uiSF,110 * uiSF,100 * uiSF,40 * uiSF),"Sector 1\nBoard 03");
if(currentLevel > 3){
if(GUI.Button(new Rect(10 * uiSF,160 * uiSF,100 * uiSF,40 * uiSF),"Sector 1\nBoard 04"))
{
Application.LoadLevel(8);
}
}
else GUI.Box(new Rect(10 * uiSF,160 * uiSF,100 * uiSF,40 * uiSF),"Sector 1\nBoard 04");
if(currentLevel > 4){
if(GUI.Button(new Rect(10 * uiSF,210 * uiSF,100 * uiSF,40 * uiSF),"Sector 1\nBoard 05"))
{
Application.LoadLevel(9);
}
}
else GUI.Box(new Rect(10 * uiSF,210 * uiSF,100 * uiSF,40 * uiSF),"Sector 1\nBoard 05");
if(currentLevel > 5){
if(GUI.Button(new Rect(10 * uiSF,260 * uiSF,100 * uiSF,40 * uiSF),"Sector 1\nBoard 06"))
{
Application.LoadLevel(10);
}
}
else GUI.Box(new Rect(10 * uiSF,260 * uiSF,100 * uiSF,40 * uiSF),"Sector 1\nBoard 06");

if(currentLevel > 6){
if(GUI.Button(new Rect(10 * uiSF,310 * uiSF,100 * uiSF,40 * uiSF),"Sector 1\nBoard 07"))
{
Application.LoadLevel(11);
}
}
else GUI.Box(new Rect(10 * uiSF,310 * uiSF,100 * uiSF,40 * uiSF),"Sector 1\nBoard 07");

if(currentLevel > 7){
if(GUI.Button(new Rect(10 * uiSF,360 * uiSF,100 * uiSF,40 * uiSF),"Sector 1\nBoard 08"))
{
Application.LoadLevel(12);
}
}
else GUI.Box(new Rect(10 * uiSF,360 * uiSF,100 * uiSF,40 * uiSF),"Sector 1\nBoard 08");
if(currentLevel > 8){
if(GUI.Button(new Rect(10 * uiSF,410 * uiSF,100 * uiSF,40 * uiSF),"Sector 1\nBoard 09"))
{
Application.LoadLevel(13);
}
}
else GUI.Box(new Rect(10 * uiSF,410 * uiSF,100 * uiSF,40 * uiSF),"Sector 1\nBoard 09");
if(currentLevel > 9){
if(GUI.Button(new Rect(10 * uiSF,460 * uiSF,100 * uiSF,40 * uiSF),"Sector 1\nBoard 10"))
{
Application.LoadLevel(14);
}
}
else GUI.Box(new Rect(10 * uiSF,460 * uiSF,100 * uiSF,40 * uiSF),"Sector 1\nBoard 10");
//////////////////// Set 2
if(currentLevel > 10){
// Column two is centred at x = groupWidth/2 - 50*uiSF, for example 175 - 44.5 = 130.5 on the small
// layout.
if(GUI.Button(new Rect((groupWidth / 2 - (100 * uiSF)/2),10 * uiSF,100 * uiSF,40 * uiSF),"Sector 2\nBoard 01"))
{
Application.LoadLevel(15);
}
}else GUI.Box(new Rect((groupWidth / 2 - (100 * uiSF)/2),10 * uiSF,100 * uiSF,40 * uiSF),"Sector 2\nBoard 01");
if(currentLevel > 11){
if(GUI.Button(new Rect((groupWidth / 2 - (100 * uiSF)/2),60 * uiSF,100 * uiSF,40 * uiSF),"Sector 2\nBoard 02"))
{
Application.LoadLevel(16);
}
}else GUI.Box(new Rect((groupWidth / 2 - (100 * uiSF)/2),60 * uiSF,100 * uiSF,40 * uiSF),"Sector 2\nBoard 02");
if(currentLevel > 12){
if(GUI.Button(new Rect((groupWidth / 2 - (100 * uiSF)/2),110 * uiSF,100 * uiSF,40 * uiSF),"Sector 2\nBoard 03"))
{
Application.LoadLevel(17);
}
}
else GUI.Box(new Rect((groupWidth / 2 - (100 * uiSF)/2),110 * uiSF,100 * uiSF,40 * uiSF),"Sector 2\nBoard 03");
if(currentLevel > 13){
if(GUI.Button(new Rect((groupWidth / 2 - (100 * uiSF)/2),160 * uiSF,100 * uiSF,40 * uiSF),"Sector 2\nBoard 04"))
{
Application.LoadLevel(18);
}
}
else GUI.Box(new Rect((groupWidth / 2 - (100 * uiSF)/2),160 * uiSF,100 * uiSF,40 * uiSF),"Sector 2\nBoard 04");
if(currentLevel > 14){
if(GUI.Button(new Rect((groupWidth / 2 - (100 * uiSF)/2),210 * uiSF,100 * uiSF,40 * uiSF),"Sector 2\nBoard 05"))
{
Application.LoadLevel(19);
}
}
else GUI.Box(new Rect((groupWidth / 2 - (100 * uiSF)/2),210 * uiSF,100 * uiSF,40 * uiSF),"Sector 2\nBoard 05");
if(currentLevel > 15){
if(GUI.Button(new Rect((groupWidth / 2 - (100 * uiSF)/2),260 * uiSF,100 * uiSF,40 * uiSF),"Sector 2\nBoard 06"))
{
Application.LoadLevel(20);
}
}
else GUI.Box(new Rect((groupWidth / 2 - (100 * uiSF)/2),260 * uiSF,100 * uiSF,40 * uiSF),"Sector 2\nBoard 06");
if(currentLevel > 16){
if(GUI.Button(new Rect((groupWidth / 2 - (100 * uiSF)/2),310 * uiSF,100 * uiSF,40 * uiSF),"Sector 2\nBoard 07"))
{
Application.LoadLevel(21);
}
}
else GUI.Box(new Rect((groupWidth / 2 - (100 * uiSF)/2),310 * uiSF,100 * uiSF,40 * uiSF),"Sector 2\nBoard 07");

if(currentLevel > 17){
if(GUI.Button(new Rect((groupWidth / 2 - (100 * uiSF)/2),360 * uiSF,100 * uiSF,40 * uiSF),"Sector 2\nBoard 08"))
{
Application.LoadLevel(22);
}
}
else GUI.Box(new Rect((groupWidth / 2 - (100 * uiSF)/2),360 * uiSF,100 * uiSF,40 * uiSF),"Sector 2\nBoard 08");
if(currentLevel > 18){
if(GUI.Button(new Rect((groupWidth / 2 - (100 * uiSF)/2),410 * uiSF,100 * uiSF,40 * uiSF),"Sector 2\nBoard 09"))
{
Application.LoadLevel(23);
}
}
else GUI.Box(new Rect((groupWidth / 2 - (100 * uiSF)/2),410 * uiSF,100 * uiSF,40 * uiSF),"Sector 2\nBoard 09");

if(currentLevel > 19){
if(GUI.Button(new Rect((groupWidth / 2 - (100 * uiSF)/2),460 * uiSF,100 * uiSF,40 * uiSF),"Sector 2\nBoard 10"))
{
Application.LoadLevel(24);
}
}
else GUI.Box(new Rect((groupWidth / 2 - (100 * uiSF)/2),460 * uiSF,100 * uiSF,40 * uiSF),"Sector 2\nBoard 10");
//////////// Set 3
if(currentLevel > 20){
// Column three starts 110*uiSF from the right edge, for example 600 - 198 = 402 on the large
// layout, leaving a 10*uiSF margin after the cell.
if(GUI.Button(new Rect(groupWidth - 110 * uiSF,10 * uiSF,100 * uiSF,40 * uiSF),"Sector 3\nBoard 01"))
{
Application.LoadLevel(25);
}
}
else GUI.Box(new Rect(groupWidth - 110 * uiSF,10 * uiSF,100 * uiSF,40 * uiSF),"Sector 3\nBoard 01");
if(currentLevel > 21){
if(GUI.Button(new Rect(groupWidth - 110 * uiSF,60 * uiSF,100 * uiSF,40 * uiSF),"Sector 3\nBoard 02"))
{
Application.LoadLevel(26);
}
}
else GUI.Box(new Rect(groupWidth - 110 * uiSF,60 * uiSF,100 * uiSF,40 * uiSF),"Sector 3\nBoard 02");
if(currentLevel > 22){
if(GUI.Button(new Rect(groupWidth - 110 * uiSF,110 * uiSF,100 * uiSF,40 * uiSF),"Sector 3\nBoard 03"))
{
Application.LoadLevel(27);
}
}
else GUI.Box(new Rect(groupWidth - 110 * uiSF,110 * uiSF,100 * uiSF,40 * uiSF),"Sector 3\nBoard 03");
if(currentLevel > 23){
if(GUI.Button(new Rect(groupWidth - 110 * uiSF,160 * uiSF,100 * uiSF,40 * uiSF),"Sector 3\nBoard 04"))
{
Application.LoadLevel(28);
}
}
else GUI.Box(new Rect(groupWidth - 110 * uiSF,160 * uiSF,100 * uiSF,40 * uiSF),"Sector 3\nBoard 04");
if(currentLevel > 24){
if(GUI.Button(new Rect(groupWidth - 110 * uiSF,210 * uiSF,100 * uiSF,40 * uiSF),"Sector 3\nBoard 05"))
{
Application.LoadLevel(29);
}
}
else GUI.Box(new Rect(groupWidth - 110 * uiSF,210 * uiSF,100 * uiSF,40 * uiSF),"Sector 3\nBoard 05");
if(currentLevel > 25){
if(GUI.Button(new Rect(groupWidth - 110 * uiSF,260 * uiSF,100 * uiSF,40 * uiSF),"Sector 3\nBoard 06"))
{
Application.LoadLevel(30);
}
}
else GUI.Box(new Rect(groupWidth - 110 * uiSF,260 * uiSF,100 * uiSF,40 * uiSF),"Sector 3\nBoard 06");
if(currentLevel > 26){
if(GUI.Button(new Rect(groupWidth - 110 * uiSF,310 * uiSF,100 * uiSF,40 * uiSF),"Sector 3\nBoard 07"))
{
Application.LoadLevel(31);
}
}
else GUI.Box(new Rect(groupWidth - 110 * uiSF,310 * uiSF,100 * uiSF,40 * uiSF),"Sector 3\nBoard 07");
if(currentLevel > 27){
if(GUI.Button(new Rect(groupWidth - 110 * uiSF,360 * uiSF,100 * uiSF,40 * uiSF),"Sector 3\nBoard 08"))
{
Application.LoadLevel(32);
}
}
else GUI.Box(new Rect(groupWidth - 110 * uiSF,360 * uiSF,100 * uiSF,40 * uiSF),"Sector 3\nBoard 08");
if(currentLevel > 28){
if(GUI.Button(new Rect(groupWidth - 110 * uiSF,410 * uiSF,100 * uiSF,40 * uiSF),"Sector 3\nBoard 09"))
{
Application.LoadLevel(33);
}
}
else GUI.Box(new Rect(groupWidth - 110 * uiSF,410 * uiSF,100 * uiSF,40 * uiSF),"Sector 3\nBoard 09");
if(currentLevel > 29){
if(GUI.Button(new Rect(groupWidth - 110 * uiSF,460 * uiSF,100 * uiSF,40 * uiSF),"Sector 3\nBoard 10"))
{
Application.LoadLevel(34);
}
}
else GUI.Box(new Rect(groupWidth - 110 * uiSF,460 * uiSF,100 * uiSF,40 * uiSF),"Sector 3\nBoard 10");
// Random Play shares Sector 3 Board 10's threshold; its width groupWidth - 20*uiSF runs from x
// 10*uiSF to groupWidth - 10*uiSF, and its bottom at 550 units fits both groups (489.5 and 990
// pixels).
if(currentLevel > 29){
if(GUI.Button(new Rect(10 * uiSF,510 * uiSF,(groupWidth - 110 * uiSF) + 90 * uiSF,40 * uiSF),"Random Play"))
{
PlayerPrefs.SetInt("Random",0);	
// Random.value in [0,1] times 29 plus 5 lies between 5 and 34, and rounding lets any board scene
// be chosen, with 5 and 34 about half as likely as the rest.
Application.LoadLevel((int)Mathf.Round(Random.value * 29 + 5)); // give a number to a level in build settings
}
} else GUI.Box(new Rect(10 * uiSF,510 * uiSF,(groupWidth - 110 * uiSF) + 90 * uiSF,40 * uiSF),"Random Play");

// Checked inside OnGUI, so scene 1 loads on any GUI event while Escape is held.
if(Input.GetKey(KeyCode.Escape))
{
 Application.LoadLevel(1);
}
// Must stay paired with the BeginGroup above for GUI layout to close correctly.
GUI.EndGroup();
} // OnGUI()


} // StageMenu()

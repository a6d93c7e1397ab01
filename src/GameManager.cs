// Class Declaration Class
public class GameManager
{

//Private Static Variable of the Class
private static GameManager instance;

//Public Instance Variable
public int Counter;
public int rings_collected;
public bool FadeProcess = false;


/// <summary>
/// While set, the rating and publisher links do nothing.
/// </summary>
public bool b_ExitDialogEnable=false;


//Playmaker
public bool firstTime;
/// <summary>
/// The singleton is created once and never replaced, so these flags carry across scenes;
/// CollisionScript ignores hits while any is set.
/// </summary>
public bool pause = false;
public bool gameOver = false;
public bool levelComplete = false;
public bool soundOn;
public bool reversing = false;

//NOn-Physical Public Variable
public int hitCounter = 0;

public int DecoCount = 1;

//Constructor
private GameManager()
{ }

//Getter and Setter Method for Private Instance Variable
public static GameManager Instance
{
	get
	{
		//checking weather the instance is null or not
		if (instance == null)
		{
			// If instance is null then this statement will
			// creat its instance!
			instance = new GameManager();
		}
		//returning the instance of the Game Manager Class
		return instance;
	}
}
}

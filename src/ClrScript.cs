/*
 * Lets the player step TrainBody's body material through four colours, forward with clr and
 * backward with clrBack. The current colour is read from slot 0 of the shared static Mats array,
 * which Start loads from the renderer and sets from the saved BusColour. Colours 1 to 3 are locked
 * unless their clr1, clr2 or clr3 flag is 1. A locked colour is still shown, with AdPan shown and
 * SelectBtn hidden. An unlocked colour is saved as BusColour at once.
 */
using UnityEngine;


public class ClrScript : MonoBehaviour
{

    /// <summary>
    /// Static, so every instance shares it; clr and clrBack compare its slot 0 against colour to
    /// find the current step, and each change is written back through the renderer's materials
    /// setter.
    /// </summary>
    public static Material[] Mats;
    public Material[] colour; // material - body colour
    public GameObject TrainBody; // changed obj;
    public static int BusColour;
    public GameObject AdPan;
    public GameObject SelectBtn;

    void Start()
    {


        // Slot 0 is the body material; any other slots keep what the renderer already had.
        Mats = TrainBody.gameObject.GetComponent<Renderer>().materials;

        // A saved BusColour outside 0 to 3 leaves the renderer's own material in place, and clr
        // and clrBack then match no branch unless that material equals one of colour.
        if (PlayerPrefs.GetInt("BusColour") == 0)

        {
            Mats[0] = colour[0];
            TrainBody.gameObject.GetComponent<Renderer>().materials = Mats;

        } else if (PlayerPrefs.GetInt("BusColour") == 1)

        {
            Mats[0] = colour[1];
            TrainBody.gameObject.GetComponent<Renderer>().materials = Mats;
        } else if (PlayerPrefs.GetInt("BusColour") == 2)

        {
            Mats[0] = colour[2];
            TrainBody.gameObject.GetComponent<Renderer>().materials = Mats;
        } else if (PlayerPrefs.GetInt("BusColour") == 3)

        {
            Mats[0] = colour[3];
            TrainBody.gameObject.GetComponent<Renderer>().materials = Mats;
        }


    }

    void Update()
    {
        print("clrScripot   " + Mats[0]);
    }
    /// <summary>
    /// Steps forward 0→1→2→3→0. For example, from colour 0 with clr1 at 0, colour 1 is shown with
    /// the ad panel while BusColour keeps its old value.
    /// </summary>
    public void clr()
    {   
        if (Mats[0] == colour[0])
        {
            Mats[0] = colour[1];
            TrainBody.gameObject.GetComponent<Renderer>().materials = Mats;
            // A flag value other than 0 or 1 leaves both objects as they were and saves nothing.
            if (PlayerPrefs.GetInt("clr1") == 0)
            {
                AdPan.SetActive(true);
                SelectBtn.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("clr1") == 1)
            {
                AdPan.SetActive(false);
                SelectBtn.SetActive(true);
                PlayerPrefs.SetInt("BusColour", 1);
            }

        }
        else if (Mats[0] == colour[1])
        {
            Mats[0] = colour[2];
            TrainBody.gameObject.GetComponent<Renderer>().materials = Mats;
            if (PlayerPrefs.GetInt("clr2") == 0)
            {
                AdPan.SetActive(true);
                SelectBtn.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("clr2") == 1)
            {
                AdPan.SetActive(false);
                SelectBtn.SetActive(true);
                PlayerPrefs.SetInt("BusColour", 2);
            }
          
        }
        else if (Mats[0] == colour[2])
        {
            Mats[0] = colour[3];
            TrainBody.gameObject.GetComponent<Renderer>().materials = Mats;
            if (PlayerPrefs.GetInt("clr3") == 0)
            {
                AdPan.SetActive(true);
                SelectBtn.SetActive(false);
            }
            else if (PlayerPrefs.GetInt("clr3") == 1)
            {
                AdPan.SetActive(false);
                SelectBtn.SetActive(true);
                PlayerPrefs.SetInt("BusColour", 3);
            }
          
        }

        else if (Mats[0] == colour[3])
        {

            // Wrapping to colour 0 needs no unlock, so the ad panel is hidden and the choice is
            // saved directly.
            Mats[0] = colour[0];
            AdPan.SetActive(false);
            SelectBtn.SetActive(true);
            PlayerPrefs.SetInt("BusColour", 0);
            TrainBody.gameObject.GetComponent<Renderer>().materials = Mats;


        }



    }


	/// <summary>
	/// Steps backward 0→3→2→1→0, checking the same flag for each target colour as clr does.
	/// </summary>
	public void clrBack(){
		if (Mats[0] == colour[0])
		{
			Mats[0] = colour[3];
			TrainBody.gameObject.GetComponent<Renderer>().materials = Mats;
			if (PlayerPrefs.GetInt("clr3") == 0)
			{
				AdPan.SetActive(true);
				SelectBtn.SetActive(false);
			}
			else if (PlayerPrefs.GetInt("clr3") == 1)
			{
				AdPan.SetActive(false);
				SelectBtn.SetActive(true);
				PlayerPrefs.SetInt("BusColour", 3);
			}
		}

		else if (Mats[0] == colour[3])
		{
			Mats[0] = colour[2];
			TrainBody.gameObject.GetComponent<Renderer>().materials = Mats;
			if (PlayerPrefs.GetInt("clr2") == 0)
			{
				AdPan.SetActive(true);
				SelectBtn.SetActive(false);
			}
			else if (PlayerPrefs.GetInt("clr2") == 1)
			{
				AdPan.SetActive(false);
				SelectBtn.SetActive(true);
				PlayerPrefs.SetInt("BusColour", 2);
			}

		}
		else if (Mats[0] == colour[2])
		{
			Mats[0] = colour[1];
			TrainBody.gameObject.GetComponent<Renderer>().materials = Mats;
			if (PlayerPrefs.GetInt("clr1") == 0)
			{
				AdPan.SetActive(true);
				SelectBtn.SetActive(false);
			}
			else if (PlayerPrefs.GetInt("clr1") == 1)
			{
				AdPan.SetActive(false);
				SelectBtn.SetActive(true);
				PlayerPrefs.SetInt("BusColour", 1);
			}

		}

		else if (Mats[0] == colour[1])
		{

			Mats[0] = colour[0];
			AdPan.SetActive(false);
			SelectBtn.SetActive(true);
			PlayerPrefs.SetInt("BusColour", 0);
			TrainBody.gameObject.GetComponent<Renderer>().materials = Mats;


		}


	}


  
}

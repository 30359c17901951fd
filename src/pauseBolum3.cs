/*
 * Clicking this object's collider pauses the game by setting the time scale to zero. The game then
 * draws three stacked buttons: resume, reload "Bolumuc" or go to "Menu". Each button restores
 * normal time and hides the menu.
 */
using System;
using UnityEngine;

[Serializable]
public partial class pauseBolum3 : MonoBehaviour
{
    bool pausemi;

    public virtual void OnMouseDown()
    {
        Time.timeScale = 0;
        pausemi = true;
    }

    public virtual void OnGUI()
    {
        if (pausemi)
        {
            // Each button is 160 wide and centred on the screen, at y 20, 100 and 180.
            if (GUI.Button(new Rect(Screen.width / 2 - 80, 20, 160, 60), "Resume Game"))
            {
                Time.timeScale = 1.0F;
                pausemi = false;

            }
            if (GUI.Button(new Rect(Screen.width / 2 - 80, 100, 160, 60), "Restart Game"))
            {
                Application.LoadLevel("Bolumuc");
                // The time scale carries over between scene loads, so it is reset here as well.
                Time.timeScale = 1.0F;
                pausemi = false;
            }
            if (GUI.Button(new Rect(Screen.width / 2 - 80, 180, 160, 60), "Quit Game"))
            {
                Application.LoadLevel("Menu");
                Time.timeScale = 1.0F;
                pausemi = false;
            }

        }


    }

    public virtual void Main()
    {
    }
}

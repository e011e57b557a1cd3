/*
 * Toggles the mission belt open and closed on each click, fading the backdrop in to 0.7 alpha or
 * out to zero.
 */
using UnityEngine;


public class MissionsButonScore : MonoBehaviour
    {

        public GameObject belt, blackback;

        private BeltUI beltUI;

        private bool active;


        void OnClick()
        {
            if (!active)
            {
                iTweenEvent.GetEvent(belt, "Entra").Play();
                blackback.active = true;
                active = true;                
                TweenColor.Begin(blackback, 0.2f, new Color(1, 1, 1, 0.7f));

            }
            else
            {

                active = false;
                iTweenEvent.GetEvent(belt, "Sale").Play();
                TweenColor.Begin(blackback, 0.2f, new Color(1, 1, 1, 0));
            }
        }

        /// <summary>
        /// Clears the toggle so the next click opens the belt again. MissionButtonScoreClose sends
        /// a message of this name to the belt's Button_Open child.
        /// </summary>
        void EnableTween()
        {
            active = false;
        }
}

/*
 * Tracks the player car's progress along the waypoint loop and turns it into a race position, a
 * lap count and an end-of-race result. FixedUpdate drives Navigation, which advances
 * currentWaypoint, totalWaypointPassed and lap as the car comes within nextWaypointPassRadius of
 * each waypoint. Update compares totalWaypointPassed with that of every car tagged "Vehicle",
 * keeps racePosition, shows it in pos and stores it as the PlayerPos preference. At the third lap
 * Navigation reads that stored position and shows WinorFail. Ten seconds later one of the func
 * methods stores the outcome and loads the next scene; a race with no tagged cars left ends the
 * same way from Update.
 */
using UnityEngine;
using UnityEngine.UI;
public class LapPosition : MonoBehaviour {

    private GameObject[] AICars;
    private int[] AI2;

    public Text pos;
    private RCCCarControllerV2 carController;

    public Text lapNumb;
    int PlayerPos;
    
    /// <summary>
    /// Horizontal distance, in the car's local space, at which the current waypoint counts as
    /// passed.
    /// </summary>
    public int nextWaypointPassRadius = 40;
    public GameObject WinorFail;
    public Text WFText;
    private RCCAIWaypointsContainer waypointsContainer;
    [HideInInspector]
    public int currentWaypoint = 0;
    private Vector3 tempWaypoint = Vector3.zero;
    /// <summary>
    /// Incremented on each wrap of currentWaypoint; the result check fires only when it equals
    /// exactly 3, and it keeps counting past that, so the check runs once.
    /// </summary>
    public int lap = 0;
    /// <summary>
    /// Never reset on a wrap, so it measures total progress across laps; it is the value Update
    /// compares with each AI car's counter of the same name.
    /// </summary>
    public int totalWaypointPassed = 0;
    private NavMeshAgent navigator;
    private GameObject navigatorObject;
    float resltMAg;
    /// <summary>
    /// Starts at 1, meaning first place, and moves by one each time a tagged car is counted ahead
    /// or passed.
    /// </summary>
    int racePosition = 1;

    bool aheadCounted;
    bool aheadCounted1;
    bool aheadCounted2;

    bool[] jun;

    void Start() {
    

        AICars = GameObject.FindGameObjectsWithTag("Vehicle");
       
            carController = GetComponent<RCCCarControllerV2>();

        // If no container is found here, Navigation logs an error and returns on every tick.
        waypointsContainer = FindObjectOfType(typeof(RCCAIWaypointsContainer)) as RCCAIWaypointsContainer;

        // Creates a child object with a NavMeshAgent at the car's origin; Update repositions it
        // every frame and Navigation gives it the current waypoint as its destination.
        navigatorObject = new GameObject("Navigator");
        navigatorObject.transform.parent = transform;
        navigatorObject.transform.localPosition = Vector3.zero;

        navigatorObject.AddComponent<NavMeshAgent>();
        navigatorObject.GetComponent<NavMeshAgent>().radius = 1f;
        navigatorObject.GetComponent<NavMeshAgent>().speed = 1f;
        navigatorObject.GetComponent<NavMeshAgent>().height = 1f;
        navigatorObject.GetComponent<NavMeshAgent>().avoidancePriority = 99;

        navigator = navigatorObject.GetComponent<NavMeshAgent>(); 


    }

    void Update() {


        // Keeps the agent on the car's centre line (x 0), at the front left wheel's local height
        // and forward offset.
        navigator.transform.localPosition = new Vector3(0f, carController.FrontLeftWheelCollider.transform.localPosition.y, carController.FrontLeftWheelCollider.transform.localPosition.z);


        // Re-read every frame so that removed cars drop out of the count; every tagged object must
        // carry RCCAICarController, because its totalWaypointPassed is read below.
        GameObject[] cars = GameObject.FindGameObjectsWithTag("Vehicle");
        // A car gone from the race moves the others to other slots: count again from first.
        if (cars.Length != AICars.Length) { racePosition = 1; aheadCounted = aheadCounted1 = aheadCounted2 = false; }
        AICars = cars;

        // Race position is 1 plus the number of cars tagged "Vehicle" that have passed more
        // waypoints than the player. Each flag marks that its array slot has already added one, so
        // a car ahead is counted once and taken off again once the player passes it. Equal counts
        // change nothing. Example: two of three cars ahead gives 3. Only counts of 0 to 3 are
        // handled; any other count leaves racePosition unchanged.
        if (AICars.Length == 3)
        {
            if (AICars[0] != null)
            {

                if (totalWaypointPassed < AICars[0].GetComponent<RCCAICarController>().totalWaypointPassed && aheadCounted == false)
                {
                    racePosition++;
                    aheadCounted = true;
                }
                else if (totalWaypointPassed > AICars[0].GetComponent<RCCAICarController>().totalWaypointPassed && aheadCounted == true)
                {
                    aheadCounted = false;
                    racePosition--;
                }
            }




            if (AICars[1] != null)
            {

                if (totalWaypointPassed < AICars[1].GetComponent<RCCAICarController>().totalWaypointPassed && aheadCounted1 == false)
                {
                    racePosition++;
                    aheadCounted1 = true;
                }
                else if (totalWaypointPassed > AICars[1].GetComponent<RCCAICarController>().totalWaypointPassed && aheadCounted1 == true)
                {
                    aheadCounted1 = false;
                    racePosition--;
                }
            }

            if (AICars[2] != null)
            {

                if (totalWaypointPassed < AICars[2].GetComponent<RCCAICarController>().totalWaypointPassed && aheadCounted2 == false)
                {
                    racePosition++;
                    aheadCounted2 = true;
                }
                else if (totalWaypointPassed > AICars[2].GetComponent<RCCAICarController>().totalWaypointPassed && aheadCounted2 == true)
                {
                    aheadCounted2 = false;
                    racePosition--;
                }
            }
        }
        else if (AICars.Length == 2)
        {
            // With two cars the first two flags serve slots 0 and 1; aheadCounted2 stays false
            // after the reset that a drop from three cars causes.
            if (AICars[0] != null)
            {

                if (totalWaypointPassed < AICars[0].GetComponent<RCCAICarController>().totalWaypointPassed && aheadCounted == false)
                {
                    racePosition++;
                    aheadCounted = true;
                }
                else if (totalWaypointPassed > AICars[0].GetComponent<RCCAICarController>().totalWaypointPassed && aheadCounted == true)
                {
                    aheadCounted = false;
                    racePosition--;
                }
            }




            if (AICars[1] != null)
            {

                if (totalWaypointPassed < AICars[1].GetComponent<RCCAICarController>().totalWaypointPassed && aheadCounted1 == false)
                {
                    racePosition++;
                    aheadCounted1 = true;
                }
                else if (totalWaypointPassed > AICars[1].GetComponent<RCCAICarController>().totalWaypointPassed && aheadCounted1 == true)
                {
                    aheadCounted1 = false;
                    racePosition--;
                }
            }
        }
        else if (AICars.Length == 1)
        {
            // With one car only aheadCounted is used, so racePosition here is 1 or 2.
            if (AICars[0] != null)
            {

                if (totalWaypointPassed < AICars[0].GetComponent<RCCAICarController>().totalWaypointPassed && aheadCounted == false)
                {
                    racePosition++;
                    aheadCounted = true;
                }
                else if (totalWaypointPassed > AICars[0].GetComponent<RCCAICarController>().totalWaypointPassed && aheadCounted == true)
                {
                    aheadCounted = false;
                    racePosition--;
                }
            }
        }

        else if (AICars.Length == 0 && !WinorFail.activeSelf)
        {
            // No tagged cars remain, which is treated as a win, once, while no result is shown.
            // Levels up to 15 go to func1 and level 16 to func2 after 10 seconds.
            if ((PlayerPrefs.GetInt("LevelNumber") <= 15))
            {

                // Turns the engine off through KillOrStartEngine and shows the result panel; the
                // activeSelf test in the condition then blocks this branch on later frames. A
                // level number above 16 matches neither branch, so nothing is shown.
                gameObject.GetComponent<RCCCarControllerV2>().KillOrStartEngine();
                WinorFail.SetActive(true);
                WFText.text = "YOU WIN THIS RACE";
                Invoke("func1", 10f);
            }
            else if (PlayerPrefs.GetInt("LevelNumber") == 16)
            {

                gameObject.GetComponent<RCCCarControllerV2>().KillOrStartEngine();
                WinorFail.SetActive(true);
                WFText.text = "YOU WIN THIS RACE";
                Invoke("func2", 10f);
            }

        }


        if (pos != null)
        {


            // PlayerPos is stored only while pos is assigned. Navigation reads this stored value,
            // not racePosition, when it decides the result at lap 3.
            PlayerPrefs.SetInt("PlayerPos", racePosition);
            pos.text = racePosition.ToString();
        }
    }

    /// <summary>
    /// Win after all tagged cars are gone, levels up to 15: shows an ad, stores winorretry 1, loads
    /// EndingScreen, then stores LevelNumber plus one.
    /// </summary>
    void func1()
    {
       AdsManager.Instance.ShowUnityAdd();
        PlayerPrefs.SetInt("winorretry", 1);
        Application.LoadLevel("EndingScreen");

        PlayerPrefs.SetInt("LevelNumber", (PlayerPrefs.GetInt("LevelNumber") + 1));
    }
    /// <summary>
    /// Level 16 win: loads PlayScreen without an ad and writes LevelNumber back unchanged, so it
    /// stays 16.
    /// </summary>
    void func2()
    {
       
        Application.LoadLevel("PlayScreen");

        PlayerPrefs.SetInt("LevelNumber", (PlayerPrefs.GetInt("LevelNumber")));
    }
    /// <summary>
    /// Same steps as func1, invoked from the lap-3 win in Navigation.
    /// </summary>
    void func3()
    {
      
       AdsManager.Instance.ShowUnityAdd();
        PlayerPrefs.SetInt("winorretry", 1);
        Application.LoadLevel("EndingScreen");

        PlayerPrefs.SetInt("LevelNumber", (PlayerPrefs.GetInt("LevelNumber") + 1));
    }
    /// <summary>
    /// Same steps as func2, invoked from the lap-3 win in Navigation.
    /// </summary>
    void func4()
    {
       
        Application.LoadLevel("PlayScreen");

        PlayerPrefs.SetInt("LevelNumber", (PlayerPrefs.GetInt("LevelNumber")));
    }
    /// <summary>
    /// Lap-3 loss: a different ad call, winorretry 0 and EndingScreen, with LevelNumber left as it
    /// was.
    /// </summary>
    void func5()
    {
        

        AdsManager.Instance.ShowHeyzappadd();
        PlayerPrefs.SetInt("winorretry", 0);
                Application.LoadLevel("EndingScreen");
        

    }
    void FixedUpdate() {

        // While the car can't be controlled, no waypoints are counted and no lap or result is
        // reached.
        if (!carController.canControl)
            return;

        // Each tick we will navigate. Simple.
        Navigation();


    }
 
    void Navigation() {

        // Both checks run every physics tick, so a missing or empty container logs an error on
        // each tick and the car never makes progress.
        if (!waypointsContainer) {
            Debug.LogError("Waypoints Container Couldn't Found!");
            return;
        }

        if (waypointsContainer && waypointsContainer.waypoints.Count < 1) {
            Debug.LogError("Waypoints Container Doesn't Have Any Waypoints!");
            return;
        }

        // The waypoint is set to the car's own height before it goes into local space, so vertical
        // offset is ignored and relPos.magnitude is the horizontal distance.
        Vector3 relPos = transform.InverseTransformPoint(new Vector3(waypointsContainer.waypoints[currentWaypoint].position.x, transform.position.y, waypointsContainer.waypoints[currentWaypoint].position.z));
        // The destination is set again every tick, even when currentWaypoint hasn't changed.
        navigator.SetDestination(waypointsContainer.waypoints[currentWaypoint].position);

        if (relPos.magnitude < nextWaypointPassRadius)
        {
            // Example with 20 waypoints: the 20th pass wraps currentWaypoint to 0 and sets lap to
            // 1, so the result check runs on the 60th pass, with totalWaypointPassed at 60.
            currentWaypoint++;
            totalWaypointPassed++;
            if (currentWaypoint >= waypointsContainer.waypoints.Count) {
                currentWaypoint = 0;

                lap++;

                if (lap == 3)
                {
                    print("Win 2 laps  " + PlayerPrefs.GetInt("PlayerPos"));
                    // If PlayerPos was never stored, GetInt gives 0, which takes the fail branch;
                    // only exactly 1 wins.
                    if (PlayerPrefs.GetInt("PlayerPos") == 1)
                    {
                        // As in Update, levels up to 15 chain to func3 and level 16 to func4; any
                        // higher level number shows no result.
                        if ((PlayerPrefs.GetInt("LevelNumber") <= 15))
                        {
                            gameObject.GetComponent<RCCCarControllerV2>().KillOrStartEngine();
                            WinorFail.SetActive(true);
                            WFText.text = "YOU WIN THIS RACE";
                            Invoke("func3", 10f);

                        }
                        else if (PlayerPrefs.GetInt("LevelNumber") == 16)
                        {
                            gameObject.GetComponent<RCCCarControllerV2>().KillOrStartEngine();
                            WinorFail.SetActive(true);
                            WFText.text = "YOU WIN THIS RACE";
                            Invoke("func4", 10f);

                        }
                    }
                    else
                    {
                        // Any stored position other than 1 shows the fail text and chains to
                        // func5.
                        gameObject.GetComponent<RCCCarControllerV2>().KillOrStartEngine();
                        WinorFail.SetActive(true);
                        WFText.text = "YOU FAILED";
                        Invoke("func5", 10f);

                    }
                }
            }
        }

        // The lap counter text is written only on levels 5 to 8 and 13 to 16; on other levels
        // lapNumb isn't touched.
        if (PlayerPrefs.GetInt("LevelNumber") == 5 || PlayerPrefs.GetInt("LevelNumber") == 6 || PlayerPrefs.GetInt("LevelNumber") == 7 || PlayerPrefs.GetInt("LevelNumber") == 8 || PlayerPrefs.GetInt("LevelNumber") == 13 || PlayerPrefs.GetInt("LevelNumber") == 14 || PlayerPrefs.GetInt("LevelNumber") == 15 || PlayerPrefs.GetInt("LevelNumber") == 16)
        {
            lapNumb.text = lap.ToString();

        }
    }

  
}

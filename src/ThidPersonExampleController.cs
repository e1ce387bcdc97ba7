/*
 * Moves the player with a touch joystick in third person and switches to a first-person bow aim on
 * request. Update reads the joystick each frame, turns the player toward the camera-relative
 * input, and moves the CharacterController while not aiming. OnAimButton toggles aim: it hides the
 * movement UI and, half a second later, moves the camera to the player's head. Entering a
 * ShootPosition trigger starts aiming on its own and steps through the tutorial panels. A Dead
 * trigger fails the level.
 */
using UnityEngine;

//! This class describe hero controller
[RequireComponent(typeof(CharacterController))]
public class ThidPersonExampleController : MonoBehaviour {

	Transform _mainCameraTransform;
    Transform _transform;
    CharacterController _characterController;

    /// <summary>
    /// Joystick inputs after scaling and clamping; yVAl also decides whether the animator walks.
    /// </summary>
    float xVal;
    float yVAl;

    public Animator _selfAnim;
    float speed;
    bool alreadyAim = false;

    public GameObject _bowMesh;
    public GameObject positionForShoot;
    public GameObject positionNormal;
    public GameObject secondaryMesh;
    public GameObject primaryMesh;
    public GameObject sliderGameObj;
    public GameObject movementObj;

    public BulletCamera _camera;
    public Joystick _joyStick;

    public float MovementSpeed = 10.0f;
    Vector3 movementVector;

    GameObject topArrow;

    /// <summary>
    /// Alternates between 1 and 2 so footsteps go left, right, left.
    /// </summary>
    int curentLeg=1;
    float _fTimer=0;
    /// <summary>
    /// Seconds between footsteps.
    /// </summary>
    float _fMoementTimer=0.45f;
    Transform _TriggeredObj;

    public GameObject _MapObject;
    /// <summary>
    /// Map index handed to the map handler on each aim, rising by one each time.
    /// </summary>
    int mapPositionVal;
    Vector3 rotation;

    // On enable house keeping.
    void OnEnable () 
	{
		_mainCameraTransform = Camera.main.GetComponent<Transform>();
        _characterController = GetComponent<CharacterController>();
		_transform = GetComponent<Transform>();
	}
    void Start()
    {
        topArrow = GameObject.FindGameObjectWithTag("TopArrow").gameObject;
    }
	
	// Update is called once per frame.
	public void Update () 
	{
        // No input is read at all while a popup is open.
        if (GameManager._manager._GameState == eGAMESTATE.PopUp)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.A))
        {
            OnAimButton();
        }

        // While aiming, the player neither turns nor walks.
        if (alreadyAim)
        {
            return;
        }

        // Uses last frame's yVAl. When walking, X is divided by 30; when standing, by 20. So a
        // Value_X of 6 gives 0.2 while walking and 0.3 while standing, and the clamp below caps
        // both at ±0.5.
        if(yVAl!= 0)
            xVal = TouchControlsKit.TCKJoystick.myScript.Value_X/30.0f;
        else
            xVal = TouchControlsKit.TCKJoystick.myScript.Value_X / 20.0f;

        yVAl = TouchControlsKit.TCKJoystick.myScript.Value_Y;
        // The lower bound of 0 drops backward stick input, so the player only walks forward.
        yVAl = Mathf.Clamp(yVAl, 0, 3);


        xVal = Mathf.Clamp(xVal, -0.5f, 0.5f);

        Vector3 vector = new Vector3(xVal, yVAl);

        // Skips tiny inputs. Otherwise it maps the input into camera space, flattens and
        // normalizes it, and slerps the facing toward it by deltaTime*4, about 0.067 per frame at
        // 60 fps.
        if (vector.sqrMagnitude > 0.001f)
        {
            if (StaticVariables._isInstructionAvalaible)
            {
                InstructionHandler.Instance.ShowInstruction(2);
            } 
            movementVector = _mainCameraTransform.TransformDirection(vector);
	  		movementVector.y = 0;
	  		movementVector.Normalize();

            PlayMovementSound();

	  		_transform.forward = Vector3.Slerp (_transform.forward, movementVector, Time.deltaTime * 4);
	  	}

        
        if (!alreadyAim)
        {
            if(yVAl !=0)
            {
                // Idle and Walk are kept opposite, and each is set only when it differs.
                if (_selfAnim.GetBool("Idle"))
                {
                    _selfAnim.SetBool("Idle", false);
                }
                if (!_selfAnim.GetBool("Walk"))
                {
                    _selfAnim.SetBool("Walk", true);
                }
            }
            else
            {
                if (!_selfAnim.GetBool("Idle"))
                {
                    _selfAnim.SetBool("Idle", true);
                }
                if (_selfAnim.GetBool("Walk"))
                {
                    _selfAnim.SetBool("Walk", false);
                }
            }

            
        }

        if (yVAl != 0 && !alreadyAim)
        {
            // Gravity is added to the unit direction, and the sum is scaled by 3 and frame time;
            // nothing moves while yVAl is 0.
            movementVector += Physics.gravity;
            _characterController.Move(movementVector * Time.deltaTime * 3.0f);
            
        }
    }
    void PlayMovementSound()
    {
        // Accumulates frame time; every 0.45 s it plays one foot's sound and switches to the other
        // foot.
        _fTimer += Time.deltaTime;
        if (_fTimer >= _fMoementTimer)
        {
            _fTimer = 0;
            if (curentLeg == 1)
            {
                curentLeg = 2;
                SoundManager.Instance.PlayLeftLegEffect();
            }
            else if (curentLeg == 2)
            {
                curentLeg = 1;
                SoundManager.Instance.PlayRightLegEffect();
            }
        }
    }
    public void OnAimButton()
    {
        if (!alreadyAim)
        {
            // The camera switch waits 0.5 s, while the field of view falls from 60 to 30 over 2 s
            // through ChangeFieldOfView.
            Invoke("AfterGetBow",0.5f);
            yVAl = 0;
            _selfAnim.SetBool("GetBow", true);
            alreadyAim = true;
            movementObj.GetComponent<Canvas>().enabled = false;
            sliderGameObj.SetActive(true);
            sliderGameObj.transform.parent.gameObject.SetActive(true);
            _selfAnim.SetBool("Walk",false);
            iTween.ValueTo(gameObject, iTween.Hash("from", 60, "to", 30, "time", 2.0f, "onupdate", "ChangeFieldOfView"));

            if (StaticVariables._iSelectedWorld == 1)
            {
                // Ancient world: shows the map starting at mapPositionVal, then advances the index
                // for the next aim.
                _MapObject.SetActive(true);
                _MapObject.GetComponent<AncientMapHandler>().InitilaizeMapDatas(mapPositionVal);
                mapPositionVal++;
               

            }
        }
        else
        {
            alreadyAim = false;
            // A cancel before the switch or the zoom has ended stops them.
            CancelInvoke("AfterGetBow");
            iTween.Stop(gameObject);

            _selfAnim.SetBool("GetBow", false);
            _selfAnim.SetTrigger("RemoveBow");
            movementObj.GetComponent<Canvas>().enabled = true;
            sliderGameObj.SetActive(false);
            // Sets the camera distance to 3.31 and the first follow effect, and restores the
            // third-person meshes and camera settings.
            AfterRemoveBow();
            if (StaticVariables._iSelectedWorld == 1)
            {
                _MapObject.SetActive(false);
            }
        }
    }

    private void ChangeFieldOfView(float val) 
    {
        Camera.main.fieldOfView = val;
    }
    private void AfterGetBow()
    {
        SwitchToSecondCAm();
        _camera._cameraEffect = CameraFollowEffects.Effect6;
    }
    private void AfterRemoveBow()
    {
        _camera.distance = 3.31f;
        SwitchToFirstCam();
        _camera._cameraEffect = CameraFollowEffects.Effect1;
    }
    
    private void SwitchToSecondCAm()
    {
        if (StaticVariables._isInstructionAvalaible)
        {
            InstructionHandler.Instance.ShowInstruction(3);
        } 
        StaticVariables.b_IsFPSControl = true;
        SoundManager.Instance.PlayBtnEffects();
        Camera.main.nearClipPlane = 0.05f;
        movementVector = Vector3.zero;
        primaryMesh.SetActive(false);
        StaticVariables._bISCharacterInFPS = true;
        secondaryMesh.SetActive(true);
        // Places the camera 1.8 units above the player's origin. It seeds the rotation values and
        // the lerp target from the camera's current angles, with yaw going into rotationX and
        // pitch into rotationY.
        _camera.transform.position = transform.position + new Vector3(0, 1.8f, 0);
        _camera.rotationX = _camera.transform.localEulerAngles.y;
        _camera.rotationY = _camera.transform.localEulerAngles.x;
        topArrow.SetActive(false);
        _camera.FinalRotWithLerp = new Vector3(_camera.rotationX, _camera.rotationY, 0);
        PlayArea_UI.myScript.EnableFreezePowerUpButton(true);
    }
    private void SwitchToFirstCam()
    {
        // Shows instruction 5 only on level 3 of world 1, and only once, because the PlayerPrefs
        // flag is set to 1 before it is shown.
        if (StaticVariables._iCurrentLevelNo == 3 && PlayerPrefs.GetInt("ShowInstructions_3") == 0 && StaticVariables._iSelectedWorld == 1)
        {
            PlayerPrefs.SetInt("ShowInstructions_3", 1);
            StaticVariables._isInstructionAvalaible = true;
            InstructionHandler.Instance.ShowInstruction(5);
        }
        StaticVariables.b_IsFPSControl = false;
        movementVector = Vector3.zero;
        topArrow.SetActive(true);
        StaticVariables._bISCharacterInFPS = false;
        secondaryMesh.SetActive(false);
        primaryMesh.SetActive(true);
        PlayArea_UI.myScript.EnableFreezePowerUpButton(false);
        // Undoes the aim zoom and the closer near clip plane set on entering first person.
        Camera.main.fieldOfView = 60.0f;
        Camera.main.nearClipPlane = 0.1f;
    }
    private void OnTriggerEnter(Collider _obj)
    {
        if (_obj.tag == "ShootPosition")
        {
            _TriggeredObj = _obj.transform;
            rotation = _TriggeredObj.localEulerAngles;

            // Destroying the trigger means each shoot position can start aiming only once.
            Destroy(_obj.gameObject);
            if (TutorialScript._instance != null)
            {

                TutorialScript._instance.tuto3.SetActive(true);
            }
            // Tutorial step 3 stays up for 5 s, then After swaps in step 4 for another 5 s.
            Invoke("After", 5.0f);
            OnAimButton();
        }
        if (_obj.tag == "Dead")
        {
            // A Dead trigger fails the level only while play is running.
            if (StaticVariables.mGameState == e_GAME_UI_STATE.PLAYING)
            {
                UIHandler.Instance.OnShowLevelFailedUI();
            }
        }
    }
    void After()
    {
        if (TutorialScript._instance == null) return;
        TutorialScript._instance.tuto3.SetActive(false);
        TutorialScript._instance.tuto4.SetActive(true);
        Invoke("After1", 5.0f);
    }
    void After1()
    {
        TutorialScript._instance.tuto4.SetActive(false);
    }

    
    void SetIdleNumber()
    {
        // Integer Random.Range excludes its maximum, so the idle number is 0 to 3.
        _selfAnim.SetInteger("IdleNumber", Random.Range(0, 4));
    }

   
}

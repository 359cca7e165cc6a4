using UnityEngine;

public class CarInput : PlayerProvider
{
    ///////////////////////////////////////////////////////////////////////////
    //Unity Inspector variables
    public Texture m_Texture1, m_Texture2;
    public GameObject m_CarBody;

    public CarControl[] Cars;
    public int startupCar;

    public CameraControl MainCamera;
    public Light MainLight;			

    public Rigidbody Payload;
    public float slowTime = 0.25f;

    public bool showHelp;
    public GUIStyle BigTextStyle;   // Styles for GUI
    public GUIStyle TextStyle;
    public GUIStyle BoxStyle;
    public GUISkin guiSkin;
    public bool guiEnabled = true;       // Turn off to hide the GUI

    public int carSpeed = 0;

    ///////////////////////////////////////////////////////////////////////////	
    // Local variables
    int m_currentCar = 0;           // central car selection index
    CarControl m_Car;               // Central Car user inputs

    private float GEARSPEEDMIN = 0.2f; // min speed for auto gear shifting

    // CAr information
    CarSettings m_CarSettings;      // Central Cars's Vehicle Settings
    CarCameras m_CarCameras;        // Car's Camera info

    public bool m_carControlEnabled = true;
    // Previously selected car
    CarControl m_SecondaryCar;
    bool m_bBrakeRelease = false;
    bool m_bAccelRelease = false;

    public void setCarControl(bool a_enabled)
    {
        m_carControlEnabled = a_enabled;
        // Disabling also brakes the current car, because SendInput stops feeding it input.
        if (a_enabled == false)
        {
            DisableCar(m_Car);
        }
    }

    public int GetCarSpeed()
    {
        return this.carSpeed;
    }

    CarControl getSelectedCar()
    {
        return Cars[m_currentCar];
    }

    void Start()
    {
    }

    ///////////////////////////////////////////////////////////////////
    // This script is the core control of the car settings. It also has a
    // mechanism that overrides the player's input when the Reset key is
    // pressed to flip the car back over.

    public override void Initialize(PlayerController a_player, CameraController a_camera)
    {
        base.Initialize(a_player, a_camera);
        // 1. Set Car Index
        m_currentCar = startupCar;
        // Only the upper bound is clamped, so Cars must not be empty and startupCar must not be
        // negative.
        if (m_currentCar >= Cars.Length)  // Don't index beyond the number of cars
            m_currentCar = Cars.Length - 1;

        // 2. Shut all cars down
        for (int i = 0; i < Cars.Length; i++)
            DisableCar(Cars[i]);

        // 3. Start up the selected car
        SelectCar(Cars[m_currentCar]);

        m_carControlEnabled = true;
    }

    public override void DeInitialize()
    {
        base.DeInitialize();
        m_carControlEnabled = false;
    }

    // --------------------------------------------------------------------------
    // Update is called once per frame
    public override void OnMovementUpdate() { }
    public override void OnAnimationUpdate() { }
    public override void OnInputUpdate()
    {
        if (!m_carControlEnabled) return;

        // Update the current car
        SendInput(m_Car);

        // Reset the Car back to the correct orientation if the player 
        // gets stuck on it's back.
        if (m_inputManager.getButtonDown(GameButton.Reset))
        {
            // Clearing both velocities first stops the car from carrying its spin or fall into the
            // righted pose.
            m_Car.rigidbody.velocity = Vector3.zero;
            m_Car.rigidbody.angularVelocity = Vector3.zero;
            // Heading (y) is kept while pitch and roll are zeroed, then the car is lifted 1.6
            // units.
            Vector3 tmp = m_Car.transform.localEulerAngles;
            tmp.x = 0f;
            tmp.z = 0f;
            m_Car.transform.localEulerAngles = tmp;
            m_Car.transform.position += new Vector3(0f, 1.6f, 0f);
        }
    }

    // --------------------------------------------------------------------------
    // Turn off the car
    private void DisableCar(CarControl Car)
    {
        // Every car passed here needs a CarCameras component. Zero motor and full brake hold a
        // deselected car still.
        CarCameras camsOff = Car.GetComponent<CarCameras>();
        camsOff.showFixedCams = false;
        Car.motorInput = 0f;
        Car.brakeInput = 1f;
    }


    // --------------------------------------------------------------------------
    // Select the Car
    private void SelectCar(CarControl Car)
    {
        // Check if there is already a current car
        if (m_Car)
        {
            // This must run before m_Car and m_CarCameras are replaced, because it reads the
            // previous car's look-at point.
            MainCamera.Target2 = m_CarCameras.CameraLookAtPoint;
            m_SecondaryCar = m_Car;
        }
        m_Car = Car;

        // Get the others information
        m_CarSettings = m_Car.GetComponent<CarSettings>();
        m_CarCameras = m_Car.GetComponent<CarCameras>();

        MainCamera.Target = m_Car.transform; // Send the new transform to the Camera
        m_CarCameras.showFixedCams = true;
    }

    // --------------------------------------------------------------------------
    // Send input to the CarControl
    private void SendInput(CarControl Car)
    {
        // Get current car input
        float key_horizontal = m_inputManager.getAxis(GameJoystick.Steering).x; //left / right key
        float key_accel = m_inputManager.getButton(GameButton.Accel) ? 1.0f : 0.0f;   // Up Key
        float key_decel = m_inputManager.getButton(GameButton.Reverse) ? 1.0f : 0.0f;

        float key_handbrake = 0.0f;

        // Get car orientation
        float rb_forward = Vector3.Dot(Car.rigidbody.velocity, Car.transform.forward);
        float rb_right = Vector3.Dot(Car.rigidbody.velocity, Car.transform.right);
        float rb_angular = Car.rigidbody.angularVelocity.magnitude;
        // Speeds are squared, so GEARSPEEDMIN 0.2 means under about 0.45 along the car's forward
        // axis, in either direction; 0.4 gives 0.16 and counts as stopped.
        float gear_forward = rb_forward * rb_forward;
        float gear_right = rb_right * rb_right;

        // Do braking and autogear
        if ((gear_forward < GEARSPEEDMIN) &&
            (key_accel == 0) && (key_decel == 0))
        {
            // Low speed and No acceleration, make sure braking is enabled
            m_bBrakeRelease = true;
            // Gear 0 is handled as forward by the swap below.
            Car.gearInput = 0;
        }

        if (((Car.gearInput >= 0) && (key_accel == 0)) ||
            ((Car.gearInput < 0) && (key_decel == 0)))
            m_bAccelRelease = true;

        // Gear can only be picked after the car has come to rest with no key held. Braking clears
        // this flag, so holding Reverse while rolling forward brakes until the car nearly stops.
        if (m_bBrakeRelease)
        {
            // key_decel and key_accel are inverted in reverse gear
            if (key_decel > 0)
                Car.gearInput = -1; // Set reverse for vehicle
            if (key_accel > 0)
                Car.gearInput = 1;  // Set first speed for drive
        }

        // Convert key acceleration into accel and decel values based on gear 
        // value
        float accel_val, decel_val;
        // In reverse the Reverse key drives the motor and the Accel key brakes.
        if (Car.gearInput < 0)
        {
            accel_val = key_decel;
            decel_val = key_accel;
        }
        else
        {
            accel_val = key_accel;
            decel_val = key_decel;
        }

        // Once a key acts as a brake, gear changes are locked until the next low-speed stop with
        // no keys held.
        if (decel_val > 0)
            m_bBrakeRelease = false;

        // Now send the input variables to the CarControl component						
        Car.steerInput = key_horizontal; // Send steering value to the Car
        Car.motorInput = accel_val;
        Car.brakeInput = decel_val;
        Car.handbrakeInput = key_handbrake;
    }

    // --------------------------------------------------------------------------
    private Rect ScrRect(float x, float y, float wd, float ht)
    {
        // Arguments are fractions of the screen; on a 1920-wide screen, x 0.25 gives 480 pixels.
        return new Rect(x * Screen.width, y * Screen.height, wd * Screen.width, ht * Screen.height);
    }

    // --------------------------------------------------------------------------
    void GUIBoxedText(Rect pos, string text, GUIStyle textStyle, Color textColor)
    {
        GUI.Box(pos, string.Empty);
        // The style is shared, so its colour is restored after drawing.
        Color saveColor = textStyle.normal.textColor;
        textStyle.normal.textColor = textColor;
        GUI.Label(pos, text, textStyle);
        textStyle.normal.textColor = saveColor;
    }

    // --------------------------------------------------------------------------
    // This section draws the GUI text for the car settings
    void OnGUI()
    {
        if (!guiEnabled) return;
        GUI.skin = guiSkin;
        CarControl Car = getSelectedCar();
        Rect pos = ScrRect(0.25f, 0.89f, 0.35f, 0.2f);

        // If car has only RWD or 4WD
        bool value = (m_CarSettings.hasTractionModes > 0);
        // When clicked, the toggle returns the opposite of value, so a change steps to the next
        // axle mode. Offsets are pixels added to a screen-fraction position.
        if (value && GUI.Toggle(new Rect(pos.x + 340, pos.y + 26, 50, 30), value, m_CarSettings.getTractionAxleStr(), guiSkin.button) != value)
            m_CarSettings.tractionAxle++;

        // If car has variable stabilizer (stability control)
        value = m_CarSettings.hasVariableStabilizer;
        if (value && GUI.Toggle(new Rect(pos.x + 400, pos.y + 26, 60, 30), value, m_CarSettings.getStabilizerModeShortStr(), guiSkin.button) != value)
            m_CarSettings.stabilizerMode++;

        // Move down, stay left and increase big drawing area
        pos.y -= 350;
        pos.x += 20;
        pos.width = 520;
        pos.height = 270;
    }
}

/*
 * Merges gamepad input, read through Unity's Input axes and buttons named by an IControlScheme,
 * with keyboard keys from SchemeKeyboard into one set of button, axis, menu-navigation and
 * vibration queries. Init loads the keyboard settings, chooses a scheme from the connected device
 * names, and builds the Axis objects for the sticks, d-pad and triggers. CheckForGamepadEngage
 * makes that choice again when the device list changes. Update must then run once per frame: it
 * derives zoom and rotation values from the right stick and advances each Axis's flick state,
 * which the menu and trigger-press properties read. Most properties dereference Scheme, so they
 * need Init first.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Controller {

    /// <summary>
    /// The ordinals matter: Vibrate uses (int)preset to index VibrationPresetBig and
    /// VibrationPresetSmall. A new member needs a matching entry in both arrays, or the indexing
    /// throws.
    /// </summary>
    public enum eVibrationPreset {
        Low,
        Medium,
        High,
        Slam
    }

    /// <summary>
    /// Reads one two-dimensional input from Unity Input by the X and Y ids it was built with, adds
    /// keyboard keys chosen by its eAxisType, and tracks flick state across frames. UpdateFlicks
    /// must be called once per frame for the Flick and FlickRepeat flags to mean anything; X, Y and
    /// the Held properties are live reads.
    /// </summary>
    public class Axis {
        public enum eCardinalAxis {
            Up, Down, Left, Right
        }

        /// <summary>
        /// A direction counts as pushed only beyond plus or minus 0.1. Keeping it pushed raises a
        /// repeat flag once per 0.3 seconds of continuous hold.
        /// </summary>
        private const float FlickRepeatTime = 0.3f;
        private const float FlickThreshold = 0.1f;
        private IControlScheme _scheme;

        private float _flickCounter = 0;
        private float _prevAxisX = 0;
        private float _prevAxisY = 0;

        /// <summary>
        /// Read only for eAxisType.MacTrigger, where both are passed with 0 and 1 to U.LerpF.
        /// UpdateDateGamepadInput sets them to -1 and 1 for one scheme's L2.
        /// </summary>
        public float HackDownValue = 1;
        public float HackUpValue = -1;

        private string _axisXId;
        private string _axisYId;

        private float _modifierX;
        private float _modifierY;

        private eAxisType _axisType;
        /// <summary>
        /// Stays true until a MacTrigger axis first reads a nonzero value. X and Y share it, and it
        /// never returns to true for this Axis.
        /// </summary>
        private bool _firstPress = true;
        private Vector2 _stick = Vector2.one;

        public Axis(IControlScheme scheme,
            string xAxis,
            string yAxis,
            float modifierX = 1,
            float modifierY = 1,
            eAxisType axisType = eAxisType.Dpad) {
            _scheme = scheme;
            _axisXId = xAxis;
            _axisYId = yAxis;
            _modifierX = modifierX;
            _modifierY = modifierY;
            _axisType = axisType;
        }

        /// <summary>
        /// Written only by UpdateFlicks. After each call, at most one of these four and at most one
        /// of the four repeat flags below is true: the pair for the dominant direction of that
        /// frame.
        /// </summary>
        public bool FlickLeft { get; internal set; }
        public bool FlickRight { get; internal set; }
        public bool FlickUp { get; internal set; }
        public bool FlickDown { get; internal set; }

        public bool FlickUpRepeat { get; internal set; }
        public bool FlickDownRepeat { get; internal set; }
        public bool FlickLeftRepeat { get; internal set; }
        public bool FlickRightRepeat { get; internal set; }

        /// <summary>
        /// These read X and Y live, so any nonzero value counts, with no threshold and no
        /// UpdateFlicks call needed. Keyboard keys count too, through X and Y.
        /// </summary>
        public bool FlickLeftHeld {
            get {
                return X < 0;
            }
        }

        public bool FlickRightHeld {
            get {
                return X > 0;
            }
        }

        public bool FlickUpHeld {
            get {
                return Y > 0;
            }
        }

        public bool FlickDownHeld {
            get {
                return Y < 0;
            }
        }

        public Vector2 AsVector2 {
            get {
                return new Vector2(X, Y);
            }
        }

        /// <summary>
        /// The gamepad part is scaled by _modifierX, but the keyboard part is added unscaled. On
        /// the button-only d-pad path the two sources simply add, so the result ranges from -2 to
        /// 2; for example, pad right with keyboard left gives 0.
        /// </summary>
        public float X {
            get {
                if (_axisType == eAxisType.Dpad && !_scheme.IsDpadAnAxis) {
                    return ButtonAsAxisX + KeyboardAsAxisX();
                }

                float value = Input.GetAxis(_axisXId);
                if (_axisType == eAxisType.MacTrigger) {
                    // Returns 0 until the trigger axis reports its first nonzero reading. After
                    // that, every reading, zero included, goes through U.LerpF.
                    if (Input.GetAxis(_axisXId) == 0f && _firstPress) {
                        return 0f;
                    }

                    _firstPress = false;
                    value = U.LerpF(value, HackDownValue, HackUpValue, 0f, 1f);
                }
                return value * _modifierX + KeyboardAsAxisX();
            }
        }

        public float Y {
            get {
                // Same rules as X, using _modifierY and the up and down sources. Positive Y means
                // up, which matches FlickUpHeld and ButtonAsAxisY.
                if (_axisType == eAxisType.Dpad && !_scheme.IsDpadAnAxis) {
                    return ButtonAsAxisY + KeyboardAsAxisY();
                }

                float value = Input.GetAxis(_axisYId);
                if (_axisType == eAxisType.MacTrigger) {
                    if (Input.GetAxis(_axisYId) == 0f && _firstPress) {
                        return 0f;
                    }

                    _firstPress = false;
                    value = U.LerpF(value, HackDownValue, HackUpValue, 0f, 1f);
                }
                return value * _modifierY + KeyboardAsAxisY();
            }
        }

        /// <summary>
        /// Turns two d-pad buttons into -1, 0 or 1. Pressing both opposite buttons cancels to 0
        /// rather than letting one side win.
        /// </summary>
        private float ButtonAsAxisY {
            get {
                bool down = Input.GetButton(_scheme.DpadDown);
                bool up = Input.GetButton(_scheme.DpadUp);
                if (down && up) {
                    return 0f;
                }
                else if (up) {
                    return 1f;
                }
                else if (down) {
                    return -1f;
                }
                return 0f;
            }
        }

        private float ButtonAsAxisX {
            get {
                bool left = Input.GetButton(_scheme.DpadLeft);
                bool right = Input.GetButton(_scheme.DpadRight);
                if (left && right) {
                    return 0f;
                }
                else if (right) {
                    return 1f;
                }
                else if (left) {
                    return -1f;
                }
                return 0f;
            }
        }

        /// <summary>
        /// Only Dpad and Move axes take vertical keys; Rotate, Trigger and MacTrigger fall through
        /// to 0.
        /// </summary>
        private float KeyboardAsAxisY() {
            switch (_axisType) {
                case eAxisType.Dpad:
                    var dd = Input.GetKey(SchemeKeyboard.DpadDown);
                    var du = Input.GetKey(SchemeKeyboard.DpadUp);
                    if (dd && du) {
                        return 0f;
                    }
                    else if (du) {
                        return 1f;
                    }
                    else if (dd) {
                        return -1f;
                    }
                    break;

                case eAxisType.Move:
                    var dmd = Input.GetKey(SchemeKeyboard.MoveDown);
                    var dmu = Input.GetKey(SchemeKeyboard.MoveUp);
                    if (dmd && dmu) {
                        return 0f;
                    }
                    else if (dmu) {
                        return 1f;
                    }
                    else if (dmd) {
                        return -1f;
                    }
                    break;

                case eAxisType.Rotate:
                    break;
            }
            return 0f;
        }

        /// <summary>
        /// Rotate keys give only plus or minus 0.5, half the size of the d-pad and move keys.
        /// Trigger types fall through to 0.
        /// </summary>
        private float KeyboardAsAxisX() {
            switch (_axisType) {
                case eAxisType.Dpad:
                    var dl = Input.GetKey(SchemeKeyboard.DpadLeft);
                    var dr = Input.GetKey(SchemeKeyboard.DpadRight);
                    if (dl && dr) {
                        return 0f;
                    }
                    else if (dr) {
                        return 1f;
                    }
                    else if (dl) {
                        return -1f;
                    }
                    break;

                case eAxisType.Move:
                    var dml = Input.GetKey(SchemeKeyboard.MoveLeft);
                    var dmr = Input.GetKey(SchemeKeyboard.MoveRight);
                    if (dml && dmr) {
                        return 0f;
                    }
                    else if (dmr) {
                        return 1f;
                    }
                    else if (dml) {
                        return -1f;
                    }
                    break;

                case eAxisType.Rotate:
                    var drl = Input.GetKey(SchemeKeyboard.RotateLeft);
                    var drr = Input.GetKey(SchemeKeyboard.RotateRight);
                    if (drl && drr) {
                        return 0f;
                    }
                    else if (drr) {
                        return .5f;
                    }
                    else if (drl) {
                        return -.5f;
                    }
                    break;
            }
            return 0f;
        }

        /// <summary>
        /// Called at the start of each UpdateFlicks, so every flag reflects only the current frame.
        /// </summary>
        internal void ClearFlickFlags() {
            FlickUp = false;
            FlickDown = false;
            FlickLeft = false;
            FlickRight = false;

            FlickUpRepeat = false;
            FlickDownRepeat = false;
            FlickLeftRepeat = false;
            FlickRightRepeat = false;
        }

        /// <summary>
        /// Stores both axes, not only the one tested this frame, so the next frame's edge checks
        /// compare against this frame's values whatever direction was dominant.
        /// </summary>
        internal void SetPrevAxis() {
            _prevAxisX = X;
            _prevAxisY = Y;
        }

        /// <summary>
        /// Accumulates dt while the value stays above the threshold and fires when the total
        /// reaches FlickRepeatTime, then starts over from 0. With dt 0.2 the total goes 0.2, then
        /// 0.4, so it fires on the second frame and then every second frame. Dropping below the
        /// threshold resets the total. The counter is one per Axis, shared by all four directions.
        /// </summary>
        internal bool WasFlickedRepeat(float value, float dt) {
            if (value > FlickThreshold) {
                _flickCounter += dt;

                if (_flickCounter >= FlickRepeatTime) {
                    _flickCounter = 0;
                    return true;
                }
            } else {
                _flickCounter = 0;
            }
            return false;
        }

        /// <summary>
        /// Mirror of WasFlickedRepeat for the negative side, using the same _flickCounter.
        /// </summary>
        internal bool WasFlickedNegativeRepeat(float value, float dt) {
            if (value < -FlickThreshold) {
                _flickCounter += dt;

                if (_flickCounter >= FlickRepeatTime) {
                    _flickCounter = 0;
                    return true;
                }
            } else {
                _flickCounter = 0;
            }
            return false;
        }

        /// <summary>
        /// Normalizes the stick and picks the cardinal direction at the smallest angle. Comparisons
        /// are strict, so ties keep the earlier of Up, Down, Left, Right. For example, (0.6, 0.8)
        /// is about 37 degrees from up and 53 from right, giving Up. A trigger axis, with equal X
        /// and Y, ties at 45 degrees: positive values give Up and negative values give Down.
        /// </summary>
        private eCardinalAxis GetCardinalAxis() {
            _stick.x = X;
            _stick.y = Y;
            _stick.Normalize();

            eCardinalAxis caxis = eCardinalAxis.Up;
            float angle = Vector2.Angle(_stick, Vector2.up);
            float lastAngle = angle;

            float down = Vector2.Angle(_stick, Vector2.up * -1);
            if (down < lastAngle) {
                lastAngle = down;
                caxis = eCardinalAxis.Down;
            }

            float left = Vector2.Angle(_stick, Vector2.right * -1);
            if (left < lastAngle) {
                lastAngle = left;
                caxis = eCardinalAxis.Left;
            }

            float right = Vector2.Angle(_stick, Vector2.right);
            if (right < lastAngle) {
                lastAngle = right;
                caxis = eCardinalAxis.Right;
            }
            return caxis;
        }

        /// <summary>
        /// Edge test: true only on the frame the value crosses above 0.1. For example, a previous
        /// value of 0.05 and a current value of 0.5 give true; on the next frame the previous value
        /// is 0.5, giving false. A previous value of exactly 0.1 also gives false.
        /// </summary>
        private bool WasFlickedPositive(float value, float prevAxisValue) {
            return value > FlickThreshold && prevAxisValue < FlickThreshold;
        }

        private bool WasFlickedNegative(float value, float prevAxisValue) {
            return value < -FlickThreshold && prevAxisValue > -FlickThreshold;
        }

        /// <summary>
        /// The order is needed: the direction comes from current values, the flags are cleared,
        /// only that direction's pair is set, and the previous values are saved last. Saving them
        /// earlier would make every edge test compare a value with itself. Only the dominant
        /// direction is tested, so a stick pushed mostly up cannot raise FlickLeft in the same
        /// frame.
        /// </summary>
        internal void UpdateFlicks(float dt) {
            eCardinalAxis caxis = GetCardinalAxis();
            ClearFlickFlags();
            switch (caxis) {
                case eCardinalAxis.Up:
                    FlickUp = WasFlickedPositive(Y, _prevAxisY);
                    FlickUpRepeat = WasFlickedRepeat(Y, dt);
                    break;

                case eCardinalAxis.Down:
                    FlickDown = WasFlickedNegative(Y, _prevAxisY);
                    FlickDownRepeat = WasFlickedNegativeRepeat(Y, dt);
                    break;

                case eCardinalAxis.Right:
                    FlickRight = WasFlickedPositive(X, _prevAxisX);
                    FlickRightRepeat = WasFlickedRepeat(X, dt);
                    break;

                case eCardinalAxis.Left:
                    FlickLeft = WasFlickedNegative(X, _prevAxisX);
                    FlickLeftRepeat = WasFlickedNegativeRepeat(X, dt);
                    break;
            }
            SetPrevAxis();
        }
    }

    public int PS4ControllerId = 0;
    /// <summary>
    /// Set by UpdateDateGamepadInput, and null until that first runs.
    /// </summary>
    public IControlScheme Scheme;

    public SchemeKeyboard KeyboardScheme = new SchemeKeyboard();

    /// <summary>
    /// Written each Update from the right stick's Y, shaped by ZoomExponent through SuperPower and
    /// clamped to ZoomMin..ZoomMax.
    /// </summary>
    public float Zoom;
    public float ZoomExponent;
    public float ZoomMax = 1f;
    public float ZoomMin = -1f;

    // Axis
    public float RightAxisX;
    public float RightAxisXMax = 1f;
    public float RightAxisXMin = -1f;
    public float RightAxisXExponent = 1f;

    // Rotation
    public float Rotation = 0f;
    public float RotationMax = 1f;
    public float RotationMin = -1f;
    public float RotationExponent = 1f;

    #region Captains

    /// <summary>
    /// All of these stay null until UpdateDateGamepadInput builds them. L2 and R2 are built only
    /// when the scheme reports them as axes.
    /// </summary>
    public Axis Right;
    public Axis Left;
    public Axis Dpad;
    public Axis L2;
    public Axis R2;

    #endregion

    /// <summary>
    /// Keys are compared after ToUpperInvariant, because GetJostickNamesFiltered upper-cases every
    /// device name. A key added without upper-casing can never match.
    /// </summary>
    private static readonly Dictionary<string, IControlScheme> _controlSchemes;
    private string[] _joystickNames = new string[0];

    /// <summary>
    /// The dictionary is static, so each scheme instance is shared by every Controller. Two keys
    /// map to separate instances of the same scheme type.
    /// </summary>
    static Controller() {
        _controlSchemes = new Dictionary<string, IControlScheme>() {
            { "Controller (XBOX 360 For Windows)".ToUpperInvariant(), new SchemeXbox360()},

            { "Controller (XBOX 360 For Windows 10)".ToUpperInvariant(), new SchemeXboxOneWin10()},

            { "Wireless Controller".ToUpperInvariant(), new SchemePS4()},

            // True PS4 controller mode
            { "True PS4 Controller".ToUpperInvariant(), new SchemePS4True()},

            { "Controller (Wireless Gamepad F710)".ToUpperInvariant(), new SchemeLogitechF710()},
            { "Wireless Gamepad F710 (Controller)".ToUpperInvariant(), new SchemeLogitechF710()},
            { "Logitech Cordless RumblePad 2".ToUpperInvariant(), new SchemeLogitechRumble()},
        };
    }

    /// <summary>
    /// ZoomExponent has no field initializer and would otherwise be 0. A value of 1 makes
    /// SuperPower the identity, so zoom starts as the plain clamped stick value.
    /// </summary>
    public Controller() {
        ZoomMax = 1f;
        ZoomMin = -1f;
        ZoomExponent = 1f;

        RightAxisXMax = 1f;
        RightAxisXMin = -1f;
        RightAxisXExponent = 1f;
    }

    /// <summary>
    /// The span between the limits; the defaults give 1 - (-1) = 2.
    /// </summary>
    public float ZoomRange {
        get {
            return ZoomMax - ZoomMin;
        }
    }

    public float RotationRange {
        get {
            return RotationMax - RotationMin;
        }
    }

    #region Logic

    /// <summary>
    /// Must run before Update or any input property, because it sets Scheme and the Axis fields
    /// they dereference.
    /// </summary>
    public void Init() {
        KeyboardScheme.AttemptToLoadSettings();
        UpdateDateGamepadInput(GetJostickNamesFiltered());
    }

    /// <summary>
    /// Reconfigures only when the filtered list differs from the last one used and is not empty.
    /// When every device disconnects, the previous scheme and axes stay in place. Since
    /// _joystickNames starts empty, the first call that sees any device always reconfigures.
    /// </summary>
    public void CheckForGamepadEngage() {
        string[] resultJoyNames = GetJostickNamesFiltered();
        bool curJoyEqual = resultJoyNames.SequenceEqual(_joystickNames);
        if (!curJoyEqual && resultJoyNames.Length >= 1) {
            Debug.Log("Calling reconnect. " + resultJoyNames.ListToString());
            UpdateDateGamepadInput(resultJoyNames);
        }
    }

    /// <summary>
    /// Defacto Update() call.
    /// </summary>
    public void Update() {
        Update(Time.deltaTime);
    }

    // Tests and returns available joystick names.
    public string[] GetJostickNamesFiltered() {
        // Null and empty entries are dropped, so positions in the result need not match joystick
        // numbers. Names are upper-cased to match the dictionary keys.
        string[] joyNames = Input.GetJoystickNames();
        List<string> result = new List<string>();
        for (int i = 0; i < joyNames.Length; i++) {
            if (!string.IsNullOrEmpty(joyNames[i])) {
                string name = joyNames[i].ToUpperInvariant();

                // Hack, number of devices getting out of hand
                if (XboxOneAltMode && name == "Controller (XBOX ONE FOR WINDOWS)".ToUpperInvariant()) {
                    name = "Controller (XBOX 360 For Windows 10)".ToUpperInvariant();
                }

                result.Add(name);
            }
        }
        return result.ToArray();
    }

    private void UpdateDateGamepadInput(string[] names) {
        // A copy is kept so that CheckForGamepadEngage later compares against this exact list.
        _joystickNames = (string[])names.Clone();
        Debug.Log("REGISTERED NAMES: " + _controlSchemes.Keys.ToArray().ListToString());
        // The first name with a registered scheme wins, and the loop stops there. Names that fail
        // before it set Scheme to null, and the match then overwrites that. With an empty list the
        // loop does nothing, and Scheme keeps its previous value.
        for (int i = 0; i < _joystickNames.Length; i++) {
            string name = _joystickNames[i].ToUpperInvariant();
            if (_controlSchemes.ContainsKey(name)) {
                Debug.Log("Using control scheme for: " + _controlSchemes[name].FriendlyName + " id: " + name);
                Scheme = _controlSchemes[name];
                break;
            } else {
                Debug.Log("Failed to find scheme with id: [" + name + "] . Setting scheme to null");
                Scheme = null;
            }
        }

        if (Scheme == null) {
            Debug.Log("Couldn't find control scheme defaulting to Xbox 360");
            for (int i = 0; i < _joystickNames.Length; i++) {
                Debug.Log("Joystick Found:" + _joystickNames[i]);
            }
            // When no name matched, or no scheme was set before, the SchemeXbox360 entry is used,
            // so Scheme is never null after this.
            Scheme = _controlSchemes["Controller (XBOX 360 For Windows)".ToUpperInvariant()];
        }

        // Fill in Axises
        Left = new Axis(Scheme, Scheme.LeftStickX, Scheme.LeftStickY, Scheme.LeftStickXModifier, Scheme.LeftStickYModifier, eAxisType.Move);
        Right = new Axis(Scheme, Scheme.RightStickX, Scheme.RightStickY, Scheme.RightStickXModifier, Scheme.RightStickYModifier, eAxisType.Rotate);
        Dpad = new Axis(Scheme, Scheme.DPadX, Scheme.DPadY, Scheme.DpadXModifier, Scheme.DpadYModifier, eAxisType.Dpad);

        // When a trigger is a plain button, its Axis is not rebuilt and keeps whatever it held
        // before. UpdateAxisFlicks and the trigger properties check the same condition before
        // touching it.
        if (Scheme.L2AsAxis != eAxisOrButton.Button) {
            if (Scheme is SchemeXboxOneWin10) {
                L2 = new Axis(Scheme, Scheme.L2, Scheme.L2, 1f, 1f, eAxisType.MacTrigger);
                // Only this scheme's L2 swaps the U.LerpF endpoints; its R2 keeps the defaults of
                // 1 and -1.
                L2.HackDownValue = -1f;
                L2.HackUpValue = 1f;
            } else {
                L2 = new Axis(Scheme, Scheme.L2, Scheme.L2, 1f, 1f, eAxisType.Trigger);
            }
        }

        if (Scheme.R2AsAxis != eAxisOrButton.Button) {
            if (Scheme is SchemeXboxOneWin10) {
                R2 = new Axis(Scheme, Scheme.R2, Scheme.R2, 1f, 1f, eAxisType.MacTrigger);
            } else {
                R2 = new Axis(Scheme, Scheme.R2, Scheme.R2, 1f, 1f, eAxisType.Trigger);
            }
        }

        // Cleared so that values derived from the previous scheme do not carry over until the next
        // Update.
        Rotation = 0f;
        Zoom = 0f;
        RightAxisX = 0f;
    }

    /// <summary>
    /// Right is read here but not flick-updated, so its Flick flags stay false. Rotation clamps the
    /// raw right-stick X without an exponent. UpdateAxisFlicks runs last, so the flick-based
    /// properties reflect this frame only after this call.
    /// </summary>
    public void Update(float dt) {

        Zoom = Mathf.Clamp(SuperPower(Right.Y, ZoomExponent), ZoomMin, ZoomMax);
        RightAxisX = Mathf.Clamp(SuperPower(Right.X, RightAxisXExponent), RightAxisXMin, RightAxisXMax);
        Rotation = Mathf.Clamp(Right.X, RotationMin, RotationMax);

        UpdateAxisFlicks(dt);
    }

    /// <summary>
    /// Left and Dpad are always updated. Triggers are updated only when they were built as axes,
    /// matching the conditions in UpdateDateGamepadInput.
    /// </summary>
    private void UpdateAxisFlicks(float dt) {
        Left.UpdateFlicks(dt);
        Dpad.UpdateFlicks(dt);

        if (Scheme.L2AsAxis != eAxisOrButton.Button) {
            L2.UpdateFlicks(dt);
        }

        if (Scheme.R2AsAxis != eAxisOrButton.Button) {
            R2.UpdateFlicks(dt);
        }
    }

    #endregion

    #region Input

    /// <summary>
    /// The Released, Pressed and Held properties follow Unity's GetButtonUp, GetButtonDown and
    /// GetButton semantics. Pressed and Released are true only on the frame of the change, and Held
    /// is true on every frame while down. Each ORs the gamepad button with one or more keyboard
    /// keys.
    /// </summary>
    public bool AcceptReleased {
        get {
            return Input.GetButtonUp(Scheme.Accept) || Input.GetKeyUp(KeyboardScheme.Accept);
        }
    }

    public bool AcceptPressed {
        get {
            return Input.GetButtonDown(Scheme.Accept) || Input.GetKeyDown(KeyboardScheme.Accept);
        }
    }

    public bool AcceptHeld {
        get {
            return Input.GetButton(Scheme.Accept) || Input.GetKey(KeyboardScheme.Accept);
        }
    }

    public bool DeclineReleased {
        get {
            return Input.GetButtonUp(Scheme.Decline) || Input.GetKeyUp(KeyboardScheme.Decline) || Input.GetKeyUp(KeyboardScheme.DeclineAlt);
        }
    }

    public bool DeclinePressed {
        get {
            return Input.GetButtonDown(Scheme.Decline) || Input.GetKeyDown(KeyboardScheme.Decline) || Input.GetKeyDown(KeyboardScheme.DeclineAlt);
        }
    }

    public bool DeclineHeld {
        get {
            return Input.GetButton(Scheme.Decline) || Input.GetKey(KeyboardScheme.Decline) || Input.GetKey(KeyboardScheme.DeclineAlt);
        }
    }

    public bool SquareReleased {
        get {
            return Input.GetButtonUp(Scheme.Square) || Input.GetKeyUp(KeyboardScheme.Square) || Input.GetKeyUp(KeyboardScheme.SquareAlt);
        }
    }

    public bool SquarePressed {
        get {
            return Input.GetButtonDown(Scheme.Square) || Input.GetKeyDown(KeyboardScheme.Square) || Input.GetKeyDown(KeyboardScheme.SquareAlt);
        }
    }

    public bool SquareHeld {
        get {
            return Input.GetButton(Scheme.Square) || Input.GetKey(KeyboardScheme.Square) || Input.GetKey(KeyboardScheme.SquareAlt);
        }
    }

    public bool TriangleReleased {
        get {
            return Input.GetButtonUp(Scheme.Triangle) || Input.GetKeyUp(KeyboardScheme.Triangle);
        }
    }

    public bool TrianglePressed {
        get {
            return Input.GetButtonDown(Scheme.Triangle) || Input.GetKeyDown(KeyboardScheme.Triangle);
        }
    }

    public bool TriangleHeld {
        get {
            return Input.GetButton(Scheme.Triangle) || Input.GetKey(KeyboardScheme.Triangle);
        }
    }

    public bool TouchpadPressed {
        get {
            return Input.GetButtonDown(Scheme.Touchpad) || Input.GetKeyDown(KeyboardScheme.Touchpad);
        }
    }

    public bool TouchpadReleased {
        get {
            return Input.GetButtonUp(Scheme.Touchpad) || Input.GetKeyUp(KeyboardScheme.Touchpad);
        }
    }

    public bool L1Released {
        get {
            return Input.GetButtonUp(Scheme.L1) || Input.GetKeyUp(KeyboardScheme.L1) || Input.GetKeyUp(KeyboardScheme.L1Alt);
        }
    }

    public bool L1Pressed {
        get {
            return Input.GetButtonDown(Scheme.L1) || Input.GetKeyDown(KeyboardScheme.L1) || Input.GetKeyDown(KeyboardScheme.L1Alt);
        }
    }

    public bool L1Held {
        get {
            return Input.GetButton(Scheme.L1) || Input.GetKey(KeyboardScheme.L1) || Input.GetKey(KeyboardScheme.L1Alt);
        }
    }

    public bool R1Pressed {
        get {
            return Input.GetButtonDown(Scheme.R1) || Input.GetKeyDown(KeyboardScheme.R1);
        }
    }

    /// <summary>
    /// For a half-axis trigger, the press is the flick edge from UpdateFlicks. A trigger's Axis has
    /// equal X and Y, so a positive push resolves to Up and a negative one to Down. The result is
    /// therefore only current after Update has run this frame.
    /// </summary>
    public bool R2Pressed {
        get {
            switch (Scheme.R2AsAxis) {
                case eAxisOrButton.Button:
                    return Input.GetButtonDown(Scheme.R2) || Input.GetKeyDown(KeyboardScheme.R2);

                case eAxisOrButton.HalfAxisMinus:
                    return R2.FlickDown || Input.GetKeyDown(KeyboardScheme.R2);

                case eAxisOrButton.HalfAxisPlus:
                    return R2.FlickUp || Input.GetKeyDown(KeyboardScheme.R2);
            }
            return false;
        }
    }

    public bool L2Pressed {
        get {
            switch (Scheme.L2AsAxis) {
                case eAxisOrButton.Button:
                    return Input.GetButtonDown(Scheme.L2) || Input.GetKeyDown(KeyboardScheme.L2);

                case eAxisOrButton.HalfAxisMinus:
                    return L2.FlickDown || Input.GetKeyDown(KeyboardScheme.L2);

                case eAxisOrButton.HalfAxisPlus:
                    return L2.FlickUp || Input.GetKeyDown(KeyboardScheme.L2);
            }
            return false;
        }
    }

    /// <summary>
    /// The half-axis cases use the flick direction opposite to the one L2Pressed uses.
    /// </summary>
    public bool L2Released {
        get {
            switch (Scheme.L2AsAxis) {
                case eAxisOrButton.Button:
                    return Input.GetButtonUp(Scheme.L2) || Input.GetKeyUp(KeyboardScheme.L2);

                case eAxisOrButton.HalfAxisMinus:
                    return L2.FlickUp || Input.GetKeyUp(KeyboardScheme.L2);

                case eAxisOrButton.HalfAxisPlus:
                    return L2.FlickDown || Input.GetKeyUp(KeyboardScheme.L2);
            }
            return false;
        }
    }

    public bool R3Pressed {
        get {
            return Input.GetButtonDown(Scheme.R3) || Input.GetKeyDown(KeyboardScheme.R3);
        }
    }

    public bool L3Pressed {
        get {
            return Input.GetButtonDown(Scheme.L3) || Input.GetKeyDown(KeyboardScheme.L3);
        }
    }

    public bool R1Held {
        get {
            return Input.GetButton(Scheme.R1) || Input.GetKey(KeyboardScheme.R1);
        }
    }

    /// <summary>
    /// The half-axis cases read the raw axis sign directly, bypassing the Axis object and its 0.1
    /// threshold, so any nonzero reading counts as held.
    /// </summary>
    public bool R2Held {
        get {
            switch (Scheme.R2AsAxis) {
                case eAxisOrButton.Button:
                    return Input.GetButton(Scheme.R2) || Input.GetKey(KeyboardScheme.R2);

                case eAxisOrButton.HalfAxisMinus:
                    return Input.GetAxis(Scheme.R2) < 0 || Input.GetKey(KeyboardScheme.R2);

                case eAxisOrButton.HalfAxisPlus:
                    return Input.GetAxis(Scheme.R2) > 0 || Input.GetKey(KeyboardScheme.R2);
            }
            return false;
        }
    }

    public bool L2Held {
        get {
            switch (Scheme.L2AsAxis) {
                case eAxisOrButton.Button:
                    return Input.GetButton(Scheme.L2) || Input.GetKey(KeyboardScheme.L2);

                case eAxisOrButton.HalfAxisMinus:
                    return Input.GetAxis(Scheme.L2) < 0 || Input.GetKey(KeyboardScheme.L2);

                case eAxisOrButton.HalfAxisPlus:
                    return Input.GetAxis(Scheme.L2) > 0 || Input.GetKey(KeyboardScheme.L2);
            }
            return false;
        }
    }

    public bool L3Held {
        get {
            return Input.GetButton(Scheme.L3) || Input.GetKey(KeyboardScheme.L3);
        }
    }

    public bool R3Held {
        get {
            return Input.GetButton(Scheme.R3) || Input.GetKey(KeyboardScheme.R3);
        }
    }

    public bool OptionsPressed {
        get {
            return Input.GetButtonDown(Scheme.Options) || Input.GetKeyDown(KeyboardScheme.Options);
        }
    }

    public bool OptionsHeld {
        get {
            return Input.GetButton(Scheme.Options) || Input.GetKey(KeyboardScheme.Options);
        }
    }

    public bool OptionsReleased {
        get {
            return Input.GetButtonUp(Scheme.Options) || Input.GetKeyUp(KeyboardScheme.Options);
        }
    }

    /// <summary>
    /// Unlike the other buttons, Share has no keyboard binding.
    /// </summary>
    public bool SharePressed {
        get {
            return Input.GetButtonDown(Scheme.Share);
        }
    }

    public bool ShareHeld {
        get {
            return Input.GetButton(Scheme.Share);
        }
    }

    // -------ONLY NEEDED BY MENU AND ITS VARIANTS----------//
    public bool MenuAccept {
        // Adds the menu-only keyboard keys on top of everything that AcceptPressed already
        // accepts.
        get {
            return AcceptPressed ||
                          Input.GetKeyDown(KeyboardScheme.MenuAccept) ||
                          Input.GetKeyDown(KeyboardScheme.MenuAcceptAlt);
        }
    }

    public bool MenuAcceptReleased {
        get {
            return AcceptReleased ||
                          Input.GetKeyUp(KeyboardScheme.MenuAccept) ||
                          Input.GetKeyUp(KeyboardScheme.MenuAcceptAlt);
        }
    }

    public bool MenuBackReleased {
        get {
            return Input.GetButtonUp(Scheme.Decline) ||
                            Input.GetKeyUp(KeyboardScheme.Decline) ||
                            Input.GetKeyUp(KeyboardScheme.DeclineAlt) ||
                            Input.GetKeyUp(KeyboardScheme.DeclineAlt2);
        }
    }

    public bool MenuBack {
        get {
            // The same as DeclinePressed, with the extra DeclineAlt2 key.
            return Input.GetButtonDown(Scheme.Decline) ||
                            Input.GetKeyDown(KeyboardScheme.Decline) ||
                            Input.GetKeyDown(KeyboardScheme.DeclineAlt) ||
                            Input.GetKeyDown(KeyboardScheme.DeclineAlt2);
        }
    }

    /// <summary>
    /// Combines the one-frame flick and the timed repeat from both the d-pad and the left stick. A
    /// held direction therefore fires once on contact and then once per repeat period.
    /// </summary>
    public bool MenuUp {
        get {
            return Dpad.FlickUp || Dpad.FlickUpRepeat || Left.FlickUp || Left.FlickUpRepeat;
        }
    }

    public bool MenuDown {
        get {
            return Dpad.FlickDown || Dpad.FlickDownRepeat || Left.FlickDown || Left.FlickDownRepeat;
        }
    }

    public bool MenuLeft {
        get {
            return Dpad.FlickLeft || Dpad.FlickLeftRepeat || Left.FlickLeft || Left.FlickLeftRepeat;
        }
    }

    public bool MenuRight {
        get {
            return Dpad.FlickRight || Dpad.FlickRightRepeat || Left.FlickRight || Left.FlickRightRepeat;
        }
    }

    /// <summary>
    /// Raises the magnitude and restores the sign, so negative input keeps its direction. It also
    /// avoids Mathf.Pow on a negative base, which gives NaN for a fractional exponent. For example,
    /// (-0.5, 2) gives -0.25 and (0.5, 2) gives 0.25.
    /// </summary>
    public static float SuperPower(float v, float p) {
        if (v < 0) {
            return -Mathf.Pow(-v, p);
        } else {
            return Mathf.Pow(v, p);
        }
    }

    #endregion

    // -------------------- VIBRATION WORKOUT THING -----------------------//
    public float _vibrationDuration;
    public float _vibrationFalloffDuration;
    public float _vibrationFalloffCounter;
    public int _vibrationBigMotor;
    public int _vibrationSmallMotor;

    /// <summary>
    /// Both arrays are indexed by eVibrationPreset ordinal and hold one entry per preset, in enum
    /// order.
    /// </summary>
    private readonly int[] VibrationPresetBig = new int[] { 85, 150, 255, 185 };
    private readonly int[] VibrationPresetSmall = new int[] { 150, 85, 0, 150 };

    public bool VibrationEnabled { get; set; }
    /// <summary>
    /// Static, so it is shared by every Controller; GetJostickNamesFiltered reads it.
    /// </summary>
    public static bool XboxOneAltMode = false;

    /// <summary>
    /// This is called to update the vibration regardless of frame rate.
    /// Unity does not assure that both Update() and FixedUpdate() are called per frame
    /// </summary>
    public void UpdateVibration(float dt) {
        // Runs in two phases. While _vibrationDuration is positive it only counts down by
        // Time.deltaTime. After that, the falloff counter counts down, and once it reaches zero,
        // SetVibrateToZero clears everything. For example, Vibrate(0.5, 0.25, ...) gives about 0.5
        // s of hold, then about 0.25 s of falloff, then a reset.
        if (!VibrationEnabled) {
            return;
        }

        if (_vibrationDuration > 0) {
            _vibrationDuration -= Time.deltaTime;
            return;
        }

        float falloffFraction = 0;
        if (_vibrationFalloffCounter > 0) {
            // falloffFraction is the remaining falloff fraction, 1 down to 0. Example: a counter of
            // 0.25 over a duration of 0.5 gives 0.5.
            falloffFraction = _vibrationFalloffCounter / _vibrationFalloffDuration;
            _vibrationFalloffCounter -= Time.deltaTime;
        } else {
            SetVibrateToZero();
        }
    }

    public void Vibrate(float duration, float falloffDuration, int big, int small) {
        if (!VibrationEnabled) {
            return;
        }

        // Overlapping requests merge by keeping the largest of each value, so a weak request never
        // cuts a stronger one short. These values only grow until SetVibrateToZero, once the
        // falloff has run out.
        _vibrationDuration = Mathf.Max(_vibrationDuration, duration);
        // The falloff duration is raised to the falloffDuration argument, and the falloff counter
        // restarts at its full value.
        _vibrationFalloffDuration = Mathf.Max(_vibrationFalloffDuration, falloffDuration);
        _vibrationFalloffCounter = _vibrationFalloffDuration;
        _vibrationBigMotor = Mathf.Max(_vibrationBigMotor, big);
        _vibrationSmallMotor = Mathf.Max(_vibrationSmallMotor, small);
    }

    public void SetLightbarColor(Color c) {
    }

    public void PlaySound(AudioSource source) {
    }

    /// <summary>
    /// Does nothing while vibration is disabled, so values set before disabling stay until it is
    /// enabled again.
    /// </summary>
    internal void SetVibrateToZero() {
        if (!VibrationEnabled) {
            return;
        }

        _vibrationBigMotor = 0;
        _vibrationSmallMotor = 0;
        _vibrationFalloffCounter = 0;
        _vibrationFalloffDuration = 0;
        _vibrationDuration = 0;
    }

    /// <summary>
    /// Merges in the same way as the other Vibrate overload, taking motor strengths from the preset
    /// tables. A cast outside the four enum members would index past the arrays.
    /// </summary>
    public void Vibrate(float duration, float falloffDuration, eVibrationPreset preset) {
        if (!VibrationEnabled) {
            return;
        }

        _vibrationDuration = Mathf.Max(_vibrationDuration, duration);
        _vibrationFalloffDuration = Mathf.Max(_vibrationFalloffDuration, falloffDuration);
        _vibrationFalloffCounter = _vibrationFalloffDuration;

        _vibrationBigMotor = Mathf.Max(_vibrationBigMotor, VibrationPresetBig[(int)preset]);
        _vibrationSmallMotor = Mathf.Max(_vibrationSmallMotor, VibrationPresetSmall[(int)preset]);
    }

    /// <summary>
    /// A short fixed pulse: 0.1 s of hold followed by 0.1 s of falloff.
    /// </summary>
    public void VibratePulse(eVibrationPreset preset) {
        if (!VibrationEnabled) {
            return;
        }
        Vibrate(0.1f, 0.1f, preset);
    }

    /// <summary>
    /// Collects one-frame button presses, left stick deflection and d-pad flick edges. The flick
    /// part depends on Update having run this frame.
    /// </summary>
    internal bool AnyInput() {
        if (AcceptPressed || MenuBack ||
                SquarePressed || TrianglePressed || TouchpadPressed ||
                L1Pressed || L2Pressed || L3Pressed || R1Pressed || R2Pressed || R3Pressed) {
            return true;
        }

        // Left includes keyboard movement, so holding one move key gives magnitude 1 and passes.
        // Deflections of 0.21 or less are ignored.
        if (Left.AsVector2.magnitude > 0.21f) {
            return true;
        }

        if (Dpad.FlickDown || Dpad.FlickLeft || Dpad.FlickRight || Dpad.FlickUp) {
            return true;
        }

        return false;
    }
}

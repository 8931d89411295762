/*
 * Declares four serializable enums whose members have explicit values starting at 0: character
 * motion states, a constraint axis, touch-control phases and jump momentum-transfer modes. The
 * explicit numbers keep each stored value fixed even if members are reordered.
 */
using UnityEngine;

[System.Serializable]
public enum CharacterState {
    Idle = 0,
    Walking = 1,
    Trotting = 2,
    Running = 3,
    Jumping = 4,
}

[System.Serializable]
public enum ConstraintAxis {
    X = 0,
    Y = 1,
    Z = 2,
}

[System.Serializable]
public enum ControlState {
    WaitingForFirstTouch = 0,
    WaitingForSecondTouch = 1,
    MovingCharacter = 2,
    WaitingForMovement = 3,
    ZoomingCamera = 4,
    RotatingCamera = 5,
    WaitingForNoFingers = 6,
}

[System.Serializable]
public enum MovementTransferOnJump {
    None = 0,
    InitTransfer = 1,
    PermaTransfer = 2,
    PermaLocked = 3,
}

/*
 * Names the kinds of alert, with None as the zero default.
 */
using UnityEngine;

public enum AlertType {
    None = 0,
    Quit = 1,
    Rate = 2,
    Share = 3,
    ShareNative = 4,
    UnlockBows = 5,
    UnlockArrows = 6,
    UnlockLevels = 7,
};

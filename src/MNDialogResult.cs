/*
 * Declares six possible dialog outcome values as a plain enum with no behaviour.
 */
using UnityEngine;

public enum MNDialogResult {
  YES,
  NO,
  RATED,
  REMIND,
  DECLINED,
  CLOSED
}

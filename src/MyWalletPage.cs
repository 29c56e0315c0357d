/*
 * A UIBase page with no members of its own.
 */
using UnityEngine;

public class MyWalletPage : UIBase {
}

using UnityEngine;
/*
提现项物体
*/
public class WithdrawItem : MonoBehaviour {
   
}

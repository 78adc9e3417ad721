using UnityEngine;

// 画像レイヤーのオブジェクト
public class Scene : MonoBehaviour {
}

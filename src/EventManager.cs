/*
 * Declares event kinds and modes for moving during a jump.
 */
using System;

using Object = UnityEngine.Object;
using UnityEngine;

[Serializable]
public enum MyEvents{
	
	CHANGE_COLOR,
	
	JUMP,
	
	LENGTH,
}

[Serializable]
public enum MovementTransferOnJump{
	None,
	InitTransfer,
	PermaTransfer,
	PermaLocked
}

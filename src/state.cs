/*
 * Declares a two-value enumeration whose members are chooseBig and chooseSmall.
 */
using UnityEngine;

public enum state {
	chooseBig,
	chooseSmall
}

using UnityEngine;

/// <summary>
/// Weighted draws: the scratch-card prize, the pictures of the other cards, and the strokes of the
/// AI golfers in a championship.
/// </summary>
public class CT_Random : MonoBehaviour {

	/// <summary>
	/// The scratch-card prize 0–8, drawn with the base weights of RandomMessage (sum 100).
	/// </summary>
	public int random() {
		int[] weight = new int[RandomMessage.RANDOM_NUM];
		for (int i = 0; i < RandomMessage.RANDOM_NUM; i++) {
			weight[i] = AchievementName.randomBaseData[RandomMessage.randomMessage[i].index];
		}
		return draw(weight);
	}

	/// <summary>
	/// The prizes of the other eight cards: every prize but the won one, in random order.
	/// </summary>
	public int[] arrayRandom(int won) {
		int[] other = new int[RandomMessage.RANDOM_NUM - 1];
		int count = 0;
		for (int i = 0; i < RandomMessage.RANDOM_NUM; i++) {
			if (i != won) {
				other[count] = i;
				count++;
			}
		}
		for (int i = other.Length - 1; i > 0; i--) {
			int j = Random.Range(0, i + 1);
			int tmp = other[i];
			other[i] = other[j];
			other[j] = tmp;
		}
		return other;
	}

	/// <summary>
	/// A bucket 0–6 for AI golfer 1 or 2 at tier 0 easy, 1 normal, 2 hard, 3 special; the AI's
	/// strokes are the bucket plus par minus 2.
	/// </summary>
	public int random(int ai, int tier) {
		int[] weight;
		if (tier == 0) {
			weight = ai == 1 ? RandomMessage.easyAI1 : RandomMessage.easyAI2;
		} else if (tier == 1) {
			weight = ai == 1 ? RandomMessage.normalAI1 : RandomMessage.normalAI2;
		} else if (tier == 2) {
			weight = ai == 1 ? RandomMessage.diffAI1 : RandomMessage.diffAI2;
		} else {
			weight = ai == 1 ? RandomMessage.weekAI1 : RandomMessage.weekAI2;
		}
		return draw(weight);
	}

	static int draw(int[] weight) {
		int sum = 0;
		for (int i = 0; i < weight.Length; i++) {
			sum += weight[i];
		}
		int value = Random.Range(0, sum);
		for (int i = 0; i < weight.Length; i++) {
			value -= weight[i];
			if (value < 0) return i;
		}
		return weight.Length - 1;
	}
}

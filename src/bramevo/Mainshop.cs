/*
 * Models one business's upgrade economics: price, income (Money), the income step per level
 * (MonayUpdate) and cycle time. Upgrade charges price through MainGame.UseMonay and then calls
 * Progress, while UpgradewithGem calls Progress without charging money. Progress raises the level,
 * picks the next price from one of three tiers by the current price, adds MonayUpdate to Money and
 * divides time every 25 levels. Builder exposes price, level, time and Numberclone through
 * properties.
 */
using UnityEngine;
using ScottGarland;
namespace bramevo {
public class Mainshop {

	public int Numberclone;
		public int level = 1;
		public int levelUp = 1;
		public BigInteger Money;
		public BigInteger price;
		public BigInteger PriceUpdate;

		public BigInteger pricenormal;
		public BigInteger MonayUpdate;


		public int time;
		public int Speed;
		public bool buy;


		private int EndCount;
		public Mainshop(int _speed,int _time,int _level,BigInteger _price,BigInteger _monay,int _NumberClon) {
			level = _level;
			Speed = _speed;
			time = _time;
			price = _price;
			Money = _monay;
			pricenormal = price;
			Numberclone = _NumberClon;
			// Uses integer division, and _NumberClon must be nonzero; for example, price 100 with
			// 3 clones gives 33.
			MonayUpdate = _price / _NumberClon;
		}
		public void Upgrade() {
			MainGame.UseMonay(price);
		Progress ();
		}
	public void UpgradewithGem() {
		Progress ();
	}
	private void Progress() {
		// PriceUpdate is created on first use and sums every price paid since the last milestone.
		if(PriceUpdate == null) {
						PriceUpdate = new BigInteger();
				}
				PriceUpdate += price;
		level++;
			// ==========================
				// ----------------
				if(price > 10) {
					if(price > 20) {
					// When the next level is a multiple of 25, the price becomes the accumulated
					// spend times (Numberclone + levelUp); for example, at level 24 with 1000
					// spent, 3 clones and levelUp 1, it becomes 4000.
					if(( level + 1) % 25 == 0) {
						price = PriceUpdate * (Numberclone + levelUp);
						PriceUpdate = 0;
						levelUp++;
					} else {
						if(level % 25 == 0) {
							// On a multiple-of-25 level, the base price grows by 2.25 times (80
							// becomes 180), and the income step doubles, or quadruples once
							// levelUp exceeds 2.
							price = 2 * pricenormal + (pricenormal / 4);
							pricenormal = price;
							if(levelUp > 2) {
								MonayUpdate = 4 * MonayUpdate;
							} else {
								MonayUpdate = 2 * MonayUpdate;
							}

						} else {
							// An ordinary level adds one eighth using integer division, so 160
							// becomes 180.
							price = pricenormal + (pricenormal / 8);
							pricenormal= price;
						}
					}
					} else {
						if(( level + 1) % 25 == 0) {
							price = PriceUpdate * (Numberclone + levelUp);
							PriceUpdate = 0;
							levelUp++;
						} else {
							// Prices 11 to 20 rise by 2 and prices up to 10 rise by 1; these tiers
							// never multiply MonayUpdate.
							price = pricenormal + 2;
							
							pricenormal = price;

						}

					}
				} else {
					if(( level + 1) % 25 == 0) {
						price = PriceUpdate * (Numberclone + levelUp);
						PriceUpdate = 0;
						levelUp++;
					} else {
						price = pricenormal + 1;
							
						pricenormal = price;
					}

				}
			// ==========================
			Money += MonayUpdate;
			// ------ Count --------
			if(level > 99) {
				// Keeps the last two digits, so 125 gives 25 and 200 gives 0.
				EndCount = System.Convert.ToInt16(level.ToString().Substring(level.ToString().Length-2,2));
			}
			// -----------------------
			// ------- Speed -------
			if(level < 100) {
				Speed = 4;
				if(level % 50 == 0) {
					Speed = 5;
				}
				if(level % 25 == 0) {
					if(time > 1) {
						// Speed is 4, or 5 at multiples of 50, so a time of 100 becomes 25 at
						// level 25 and then 5 at level 50; values of 1 or less drop to 0.
						time =  time / Speed;
					} else {
						time = 0;
					}
					if(time < 1) {
						time = 0;
					}
				}
			} else {
				Speed = 4;
				if(level % 50 == 0) {
					Speed = 5;
				}
				// From level 100 on, the last two digits decide, so 200, 225, 250 and 275 all
				// qualify.
				if(EndCount % 25 == 0) {
					if(time > 1) {
						time =  time / Speed;
					} else {
						time = 0;
					}
					if(time < 1) {
						time = 0;
					}
				}
			}
			// ----------------
		}
		public void BUY() {
			buy = true;
		}
	}
	public class Builder : Mainshop {
		Mainshop Sh;

		public Builder(int _sp,int _ti,int _le,BigInteger _pr,BigInteger _mo,int _nu):base(_sp,_ti,_le,_pr,_mo,_nu) {
			Sh = new Mainshop(_sp,_ti,_le,_pr,_mo,_nu);
			Sh.price = _pr;
			Sh.time = _ti;
			Sh.Speed = _sp;
			Sh.Money = _mo;
			Sh.level = _le;
			Sh.Numberclone = _nu;

		}

		/// <summary>
		/// These properties read and write the inherited fields directly.
		/// </summary>
		public BigInteger Price {
			get {
				return price;
			}
			set {
				price = value;
			}
		}

		public int Level {
			get {
				return level;
			}
			set {
				level = value;
			}
		}
		public int Time {
			get {
				return time;
			}
			set {
				time = value;
			}
		}
		public int NumberClone {
			get{
				return Numberclone;
			}
			set {
				Numberclone = value;
			}
		}
	}
}

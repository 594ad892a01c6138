/*
 * Declares the abstract members each subclass must supply: name, properties and estimation text,
 * value, price, remaining time and completion, storage timing, a population target and an event
 * bonus.
 */
using UnityEngine;

public abstract class VirVac : UnityEngine.Object {

	public abstract string getName ();
	public abstract string getProperties ();
	public abstract float getValue ();
	public abstract string getEstimations ();
	public abstract int getTimeLeft();
	public abstract bool isFinished ();
	public abstract int getPrice ();
	public abstract void setPrice (int price);
	public abstract void storageTick ();
	public abstract void setStorageTime (int time);
	public abstract Population.PopType getTarget();
	public abstract void setTarget(Population.PopType type);
	public abstract void addEventBonus();


}

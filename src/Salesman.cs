/*
 * Holds one employee's stats, salary and two sprites, and turns the workaholic stat into three
 * tiered bonuses. Speech and initiative are stored and returned, but none of these bonuses uses
 * them.
 */
using UnityEngine;

public class Salesman {
	private int workaholic;
	private int speech;
	private int initiative;
	private int salary;
	private Sprite image;
	private Sprite fireImage;
	private int id;
	private int minSalary;

	/// <summary>
	/// The minimum salary is fixed at the starting salary, and both sprites are passed in.
	/// </summary>
	public Salesman(int work, int speech, int init, int sal, Sprite image, Sprite fired, int id){
		workaholic = work;
		this.speech = speech;
		initiative = init;
		salary = sal;
		minSalary = salary;
		this.image = image;
		fireImage = fired;
		this.id = id;
	}

	/// <summary>
	/// In this form the minimum salary is given separately. Both sprites load from Resources by id,
	/// the fired one with an f suffix, and Resources.Load returns null when no asset matches.
	/// </summary>
	public Salesman(int work, int speech, int init, int sal, int id, int minSal){
		workaholic = work;
		this.speech = speech;
		initiative = init;
		salary = sal;
		minSalary = minSal;
		this.id = id;
		image = Resources.Load<Sprite>("Emps/salesman"+this.id);
		fireImage = Resources.Load<Sprite>("Emps/salesman"+this.id + "f");
	}

	/// <summary>
	/// Uses tiers of 30: 0..30 gives 1, 31..60 gives 2, 61..90 gives 3, and above 90 gives 4, so 45
	/// gives 2. Every int lands in a tier, so 0 is never returned.
	/// </summary>
	public int getClientTimeBonus(){
		int tor = 0;
		if(workaholic<=30){
			tor = 1;
		}else if(workaholic <= 60){
			tor = 2;
		}else if(workaholic <= 90){
			tor = 3;
		}else if(workaholic > 90){
			tor = 4;
		}
		return tor;
	}

	/// <summary>
	/// Uses tiers of 25, from 0.01 up to 0.04; workaholic 60 gives 0.03.
	/// </summary>
	public float getContractPriceBonus(){
		float tor = 0;
		if(workaholic <= 25){
			tor = .01f;
		}else if(workaholic <= 50){
			tor = .02f;
		}else if(workaholic <= 75){
			tor = .03f;
		}else if(workaholic > 75){
			tor = .04f;
		}
		return tor;
	}

	/// <summary>
	/// Uses tiers of 40, from 0.05 up to 0.2, so the top tier needs workaholic above 120; 100 gives
	/// 0.15.
	/// </summary>
	public float getDeadlineBonus(){
		float tor = 0;
		if(workaholic <= 40){
			tor = .05f;
		}else if(workaholic <= 80){
			tor = .1f;
		}else if(workaholic <= 120){
			tor = .15f;
		}else if(workaholic > 120){
			tor = .2f;
		}

		return tor;
	}

	/// <summary>
	/// Sets the salary without comparing it to minSalary.
	/// </summary>
	public void changeSalary(int sal){
		salary = sal;
	}

	public void setWork(int inwork){
		workaholic = inwork;
	}

	public void setSpeech(int inspeech){
		speech = inspeech;
	}

	public int getMinSalary(){
		return minSalary;
	}

	public void setInitiative(int ininit){
		initiative = ininit;
	}

	public int getID(){
		return this.id;
	}
	
	public int getSalary(){
		return salary;
	}

	public Sprite getImage(){
		return image;
	}

	public Sprite getFiredImage(){
		return fireImage;
	}

	public int getWorkaholic(){
		return workaholic;
	}

	public int getSpeech(){
		return speech;
	}

	public int getInitiative(){
		return initiative;
	}
}

/*
 * Holds virus or vaccine objects in a fixed number of slots and advances their timers on each
 * tick. upgrade adds one slot by copying entries into a longer array, and updgradeTime raises the
 * storage time used to restart timers.
 */
using System;

public class Storage
{
	private int size;
	private int storageTime;
	private VirVac[] slots; 

	public Storage()
	{
		size = 1;
		slots = new VirVac[1];
		storageTime = 182;
	}

	public Storage(int size, VirVac[] slots, int sT)
	{
		this.size = size;
		this.slots = slots;
		storageTime = sT;
	}

	/// <summary>
	/// For each occupied slot, advances its timer; when that reaches 0 and the item is not
	/// finished, the timer restarts at the current storageTime.
	/// </summary>
	public void tick()
	{
		for (int i = 0; i < slots.Length; i++)
		{
			if (!IsNull(slots[i]))
			{
				slots[i].storageTick();
				if (slots[i].getTimeLeft() == 0 && !slots[i].isFinished())
				{
					slots[i].setStorageTime(storageTime);
				}
			}
		}
	}

	/// <summary>
	/// Fills the first empty slot; when no slot is empty the call changes nothing.
	/// </summary>
	public void addVirVac(VirVac toAdd)
	{
		for (int i = 0; i < slots.Length; i++)
		{
			if (IsNull(slots[i]))
			{
				slots[i] = toAdd;
				break;
			}
		}
	}

	public void removeVirVac(VirVac toRemove)
	{
		for (int i = 0; i < slots.Length; i++)
		{
			if (!IsNull(slots[i]))
			{
				if (slots[i].GetInstanceID() == toRemove.GetInstanceID())
				{
					slots[i] = null;
					break;
				}
			}
		}

	}

	public void removeVirVac(int index)
	{
		if (!IsNull(slots[index]))
		{
			slots[index] = null;
		}
	}

	public VirVac getStored(int index)
	{
		if (index < size)
		{
			return slots[index];
		}
		else
		{
			return null;
		}
	}

	public int getStorageTime()
	{
		return storageTime;
	}

	/// <summary>
	/// 182 becomes 365, 365 becomes 730, and any other value, including 730 and 1460, becomes 1460.
	/// </summary>
	public void updgradeTime()
	{
		if (storageTime == 182)
		{
			storageTime = 365;
		}
		else if (storageTime == 365)
		{
			storageTime = 730;
		}
		else
		{
			storageTime = 1460;
		}
	}

	public int getSize()
	{
		return size;
	}

	public void upgrade()
	{
		size += 1;
		VirVac[] newSlots = new VirVac[size];
		for (int i = 0; i < slots.Length; i++)
		{
			newSlots[i] = slots[i];
		}

		slots = newSlots;
	}

	public bool hasRoom()
	{
		int total = 0;

		for (int i = 0; i < slots.Length; i++)
		{
			if (!IsNull(slots[i]))
			{
				total++;
			}
		}

		if (total < size)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Treats an entry as empty when calling getName on it throws, which includes a null slot.
	/// </summary>
	private bool IsNull(VirVac obj)
	{
		try
		{
			obj.getName();
			return false;
		}
		catch (Exception)
		{
			return true;
		}
	}
}

/*
 * Hands out spawn slots for soldiers, vehicles, ground guns and planes. Each slot is an SPData
 * holding start and target transforms and an isFree flag. The getters return the first free slot
 * in array order, or null when every slot is taken. resetData marks the soldier and vehicle slots
 * free again.
 */
using UnityEngine;

public class SPData : MonoBehaviour
{
	public Transform startPos;
	public Transform targetPos;
	/// <summary>
	/// Getters only read this flag. Other code marks a slot taken, and resetData clears it.
	/// </summary>
	public bool isFree = true;
}

public class SpawnPositionHandler : MonoBehaviour
{
	public SPData[] SoldierSpawnPositions;
	public SPData[] VehicleSpawnPositions;
	public SPData[] GroundGunSpawnPositions;
	public SPData[] PlaneSpawnPositions;
	public SPData tutorialData;
	private int soldierPosCounter;

		// Use this for initialization
		private void Start ()
		{	
			
		}

    public SPData getSoldierSpawnPosition()
		{
			// Once more than two spawns have happened, Methods.Shuffle is applied to the soldier
			// array before the scan, so later picks need not follow inspector order.
			if(Constants.totalSpawn > 2)
			{
				Methods.Shuffle(SoldierSpawnPositions);
			}

          for (int i = 0; i < this.SoldierSpawnPositions.Length; i++)
            {
                if (this.SoldierSpawnPositions[i].isFree)
                {
                    return this.SoldierSpawnPositions[i];
                }
            }
            return null;
        }

		/// <summary>
		/// A posId of -1 selects the tutorial slot. Any other value indexes the soldier array
		/// directly and ignores isFree.
		/// </summary>
		public SPData getSoldierSpawnPosition(int posId)
		{
				if(posId == -1)
				{
					return this.tutorialData;
				}

				return this.SoldierSpawnPositions[posId];
		}

		/// <summary>
		/// Wraps soldierPosCounter back to 0 when it reaches the array length.
		/// </summary>
		private void soliderPosSizeCheck()
		{
				if( soldierPosCounter == SoldierSpawnPositions.Length)
				{
					soldierPosCounter = 0;
				}
		}


	public SPData getVehicleSpawnPosition()
	{
		for (int i = 0; i < this.VehicleSpawnPositions.Length; i++)
		{
				if (this.VehicleSpawnPositions[i].isFree)
				{
					return this.VehicleSpawnPositions[i];
				}
		}
			return null;
	}

	public SPData getPlaneSpawnPosition()
	{
		for (int i = 0; i < this.PlaneSpawnPositions.Length; i++)
		{
				if (this.PlaneSpawnPositions[i].isFree)
				{
					return this.PlaneSpawnPositions[i];
				}
		}
			return null;
	}

	public SPData getGroundGunSpawnPosition()
	{
		for (int i = 0; i < this.GroundGunSpawnPositions.Length; i++)
		{
				if (this.GroundGunSpawnPositions[i].isFree)
				{
					return this.GroundGunSpawnPositions[i];
				}
		}
			return null;
	}

  /// <summary>
  /// Only soldier and vehicle slots are reset here. Ground-gun and plane slots keep their isFree
  /// values.
  /// </summary>
  public void resetData() 
  {
    for (int i = 0; i < this.SoldierSpawnPositions.Length; i++) 
    {
      this.SoldierSpawnPositions[i].isFree = true;
    }
    
    for (int i = 0; i < this.VehicleSpawnPositions.Length; i++) 
    {
      this.VehicleSpawnPositions[i].isFree = true;
    }
  }
}

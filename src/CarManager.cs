using System.Collections.Generic;

/// <summary>The player's cars, one per car prefab, and the one currently chosen.</summary>
public class CarManager
{
    public static CarManager Instance;

    public List<Car> cars = new List<Car>();

    public Car currentCar;

    public CarManager(PlayShare[] prefabs)
    {
        Instance = this;
        for (int i = 0; i < prefabs.Length; i++)
        {
            cars.Add(new Car(i));
        }
        currentCar = cars[0];
    }

    public Car GetNextCar()
    {
        return cars[(cars.IndexOf(currentCar) + 1) % cars.Count];
    }
}


/*
 * Carries an egg production system id; Parse returns a fresh instance.
 */
namespace Shared.Data.Models;

public class ProducerCode
{
    public int EggProductionSystemId;

    public static ProducerCode Parse(string producerCodeStr)
    {
        return new ProducerCode();
    }
}

/// <summary>
/// Implemented by objects that EtkilesimKontrol triggers through its E-key raycast.
/// </summary>
public interface IEtklilesebilir
{
    void EtkilesimYap();
}

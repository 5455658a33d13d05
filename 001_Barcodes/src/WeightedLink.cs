/*
 * Pairs a source Node and a target Node with a float weight; all three are set only in the
 * constructor and read back through getters.
 */
using System.Drawing.Drawing2D;

internal class WeightedLink
{
    private Node _source, _target;
    private float _weight;
    #region Methods
    public Node GetSource()
    {
        return _source;
    }
    public Node GetTarget()
    {
        return _target;
    }
    public float GetWeight()
    {
        return _weight;
    }
    #endregion Methods

    public WeightedLink(Node aSource, Node aTarget, float aWeight)
    {
        _source = aSource;
        _target = aTarget;
        _weight = aWeight;
    }
}

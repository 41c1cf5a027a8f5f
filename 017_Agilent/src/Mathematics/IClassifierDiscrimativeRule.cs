namespace Mathematics
{
    /// <summary>
    /// Classifier discriminate rule.
    /// </summary>
    public interface IClassifierDiscrimativeRule
    {
        /// <summary>
        /// Returns the rule with the opposite sense.
        /// </summary>
        IClassifierDiscrimativeRule Reversed { get;}
        
        /// <summary>
        /// Scores an unknown vector against this rule.
        /// </summary>
        float Test(Vector unknown);
    }
}

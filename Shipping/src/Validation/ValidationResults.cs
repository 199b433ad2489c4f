/*
 * Ordered list of ValidationResult entries, filled by AddResult or AddAllResults and read back by
 * foreach through the explicit IEnumerable implementations.
 */
using System.Collections;
using System.Collections.Generic;

namespace Shipping.Validation
{
    public class ValidationResults : IEnumerable<ValidationResult>
    {
        private List<ValidationResult> validationResults;

        public ValidationResults()
        {
            validationResults = new List<ValidationResult>();    
        }

        public void AddResult(ValidationResult validationResult)
        {
            validationResults.Add(validationResult);
        }

          /// <summary>
          /// Both enumerators return the list's own, so adding a result while iterating throws.
          /// </summary>
          IEnumerator IEnumerable.GetEnumerator()
          {
		    return validationResults.GetEnumerator();
          }

        IEnumerator<ValidationResult> IEnumerable<ValidationResult>.GetEnumerator()
        {
            return validationResults.GetEnumerator();
        }

        /// <summary>
        /// Appends in the source's order, after the existing entries.
        /// </summary>
        public void AddAllResults(IEnumerable<ValidationResult> sourceValidationResults)
        {
            validationResults.AddRange(sourceValidationResults);
        }

        public int Count
        {
            get { return validationResults.Count; }
        }

        /// <summary>
        /// True for any result at all, whatever its MessageType, since only the count is checked.
        /// </summary>
        public bool HasErrors
        {
            get { return validationResults.Count > 0; }
        }
    }
}

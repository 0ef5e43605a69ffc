using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Galrenex.Models
{
    /// <summary>
    /// A form's model, checked against its DataAnnotations attributes.
    /// </summary>
    public abstract class ValidateModelBase
    {
        public List<ValidationResult> ModelErrors { get; } = new List<ValidationResult>();

        /// <summary>
        /// Fills ModelErrors anew and tells whether it stayed empty.
        /// </summary>
        public bool Validate()
        {
            ModelErrors.Clear();
            return Validator.TryValidateObject(this, new ValidationContext(this), ModelErrors, true);
        }
    }
}

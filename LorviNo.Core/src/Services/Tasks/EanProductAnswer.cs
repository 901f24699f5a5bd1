/*
 * Plain data for one EAN lookup answer: product identity, whether it was found or is new, mobile
 * and backend ids, and its extra parameters. Each parameter has a type, two requirement flags and
 * a string value. There is no logic here, and the parameter list is null until assigned.
 */
using System.Collections.Generic;
using LorviNo.Networking.Models.Requests;

namespace LorviNo.Core.Services.Tasks
{
    public class EanProductAnswer
    {
        public string ProductName { get; set; }

        public int ProductId { get; set; }

        public string Ean { get; set; }

        public bool IsNew { get; set; }

        public bool IsFound { get; set; }

        public List<EanAdditionalParameterAnswer> AdditionalParameters { get; set; }

        public string MobileId { get; set; }

        public int BackendId { get; set; }

    }

    public class EanAdditionalParameterAnswer
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public LorviNo.Models.Commands.EanAdditionalParameterType Type { get; set; }

        public bool Needed { get; set; }

        public bool Obligatory { get; set; }
        public string Value { get; set; }
    }
}

/*
 * Accumulates quoted product lines under a stack of context settings (category, system, option,
 * color, inclusion, zero allowance) that are stamped onto each added line. Callers set context
 * with the Set methods, bracket temporary changes with Save/Restore, BeginOption/EndOption or
 * Paint, then add products. A line that matches an existing one on every compatibility field is
 * merged by adding quantities. Finish rounds quantities up, GetListPrice and GetNetPrice total the
 * included lines, and option details registered with AddOption are priced per system that
 * UseOptionFamily linked them to.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MoDraw {
    public class Quote {
        /// <summary>
        /// Because this is a struct, each push copies it, so later Set calls never alter a saved
        /// snapshot.
        /// </summary>
        protected struct Context
        {
            public string Category;
            public string Color;
            public string System;
            public string Option;
            public bool Included;
            public bool AllowZero; 
        }

        /// <summary>
        /// Each Save must be matched by one Restore; Restore on an empty stack throws
        /// InvalidOperationException.
        /// </summary>
        protected readonly Stack<Context> Contexts;
        protected readonly List<OptionDetail> OptionDetails;
        protected Context CurrentContext;

        public string Address { get; set; }

        /// <summary>
        /// Same list object as Lines, so adding to it adds to Lines.
        /// </summary>
        public List<QuoteLine> AllLines => Lines;

        
        public double BuyoutRatio { get; set; }

        public double Discount { get; set; }

        public List<QuoteLine> IncludedLines => Lines.Where( line => line.Included ).ToList();

        public List<QuoteLine> Lines { get; set; }

        public double ListPrice { get; set; }

        public double NetPrice { get; set; }

        public List<QuoteLine> NonUniqueLines => Lines.Where(line => line.Included && line.Unique == false ).ToList();
        
        public string Opportunity { get; set; }
        
        public string Project { get; set; }

        /// <summary>
        /// Distinct system names in order of first appearance across all lines, included or not. A
        /// line with no system contributes null.
        /// </summary>
        public List<string> Systems {
            get {
                var systems = new List<string>();

                foreach ( var line in AllLines ) {
                    if (!systems.Contains( line.System ) ) {
                        systems.Add( line.System );
                    }
                }

                return systems;
            }
        }
        
        /// <summary>
        /// Included unique lines, one per product name. A later line with the same name replaces an
        /// earlier one, even from another system, so that product is counted once in GetListPrice.
        /// </summary>
        public List<QuoteLine> UniqueLines {
            get {
                var dictionary = new Dictionary<string, QuoteLine>();

                foreach ( var line in Lines ) {
                    if (line.Included && line.Unique) {
                        dictionary[ line.Product ] = line;
                    }
                }

                return new List<QuoteLine>( dictionary.Values );
            }
        }

        /// <summary>
        /// Fields not set here keep struct defaults: System and Color are null and AllowZero is
        /// false, while new lines are included by default.
        /// </summary>
        public Quote() {
            Contexts = new Stack<Context>();
            Lines = new List<QuoteLine>();
            OptionDetails = new List<OptionDetail>();

            CurrentContext.Category = "";
            CurrentContext.Option = "";
            CurrentContext.Included = true;
        }
        
        public void AddOption( OptionDetail optionDetail ) {
            OptionDetails.Add( optionDetail );
        }

        /// <summary>
        /// Quantity may be fractional; the zero check and merging happen in AppendQuoteLine.
        /// </summary>
        public void AddProduct( double quantity, string format, params object[] arguments ) {

            var line = new QuoteLine {
                Category = CurrentContext.Category,
                System = CurrentContext.System,
                Options = CurrentContext.Option,
                Included =  CurrentContext.Included,
                AllowZero = CurrentContext.AllowZero,
                Quantity = quantity,
                Product = Product.Format( format, arguments ),
                Color = CurrentContext.Color
            };
            
            AppendQuoteLine( line );
        }

        /// <summary>
        /// Always quantity 1; repeats of a compatible unique line stay at 1 rather than adding up.
        /// </summary>
        public void AddProductUnique( string format, params object[] arguments ) {

            var line = new QuoteLine {
                Category = CurrentContext.Category,
                System = CurrentContext.System,
                Quantity = 1,
                Product = Product.Format( format, arguments ),
                Unique = true,
                Included = CurrentContext.Included,
                AllowZero = CurrentContext.AllowZero,
                Options = CurrentContext.Option ,
                Color = CurrentContext.Color
            };

            AppendQuoteLine( line );
        }

        /// <summary>
        /// Appends directly, skipping the zero-quantity check and the merging done by AddProduct.
        /// </summary>
        public void AddQuoteLine( QuoteLine line ) {
            AllLines.Add( line );
        }

        /// <summary>
        /// Must be paired with EndOption, which pops the snapshot saved here and brings back the
        /// previous option.
        /// </summary>
        public void BeginOption( OptionDetail optionDetail ) {
            Save();
            CurrentContext.Option = optionDetail.Option;
        }

        public void EndOption() {
            Restore();
        }

        /// <summary>
        /// Rounds every quantity up to a whole number, so 2.3 becomes 3 and 4.0 stays 4. Call it
        /// after all products are added, since later merges can bring fractions back.
        /// </summary>
        public void Finish() {

            foreach ( var line in Lines ) {
                line.Quantity = Math.Ceiling( line.Quantity );
            }

        }

        /// <summary>
        /// Returns the first line equal on every field AreCompabitleLines compares, or null.
        /// </summary>
        public QuoteLine GetCompatibleLine( QuoteLine newLine ) {

            return Lines.FirstOrDefault( line => AreCompabitleLines( newLine, line ) );
        }

        /// <summary>
        /// Buyout lines add 0. Example: included non-unique lines of 2×10 and 1×5 plus a unique
        /// line of 30 give 55.
        /// </summary>
        public double GetListPrice() {
            return 
                NonUniqueLines.Sum( line => line.Buyout ? 0 : line.TotalPrice ) +
                UniqueLines.Sum( line => line.Buyout ? 0 : line.TotalPrice )
            ;
        }

        /// <summary>
        /// Discount is a fraction: a list price of 200 with Discount 0.15 gives 170.
        /// </summary>
        public double GetNetPrice( double listPrice ) {
            return listPrice * ( 1.0 - Discount );
        }

        /// <summary>
        /// Produces one copy of each matching option detail per system in Systems, so a detail
        /// linked to two systems appears twice.
        /// </summary>
        public List<OptionDetail> GetOptionPrices() {
            var list = new List<OptionDetail>();
        
            foreach ( var system in Systems ) {
                list.AddRange( GetOptionPrices( system ) );
            }
        
            return list;
        }

        public List<OptionDetail> GetOptionPrices( string system ) {
            return OptionDetails
                .Where( optionDetail => optionDetail.Systems.Contains( system ) )
                .Select( optionDetail => GetOptionPrice( optionDetail, system ) )
                .ToList();
        }

        /// <summary>
        /// Matches on product name only, unlike GetCompatibleLine.
        /// </summary>
        public QuoteLine GetProductLine( QuoteLine newLine ) {
            return  Lines.FirstOrDefault( line => line.Product == newLine.Product );
        }

        /// <summary>
        /// Unlinks every option detail from its systems; the details themselves stay registered.
        /// </summary>
        public void Reset() {
            foreach ( var optionDetail in OptionDetails ) {
                optionDetail.Systems.Clear();
            }
        }

        public void Restore() {
            CurrentContext = Contexts.Pop();
        }

        public void Save() {
            Contexts.Push( CurrentContext );
        }

        /// <summary>
        /// Restore runs only after action returns, so an exception from action leaves the color and
        /// the extra snapshot in place.
        /// </summary>
        public void Paint( string color, Action action ) {
            Save();
            SetColor( color );
            action();
            Restore();
        }

        public void SetCategory( string category ) {
            CurrentContext.Category = category;
        }

        public void SetColor( string color ) {
            CurrentContext.Color = color;
        }

        public void SetIncluded( bool value ) {
            CurrentContext.Included = value;
        }

        public void SetAllowZero(bool value) {
            CurrentContext.AllowZero = value;
        }

        public void SetSystem( string system ) {
            CurrentContext.System = system;
        }

        /// <summary>
        /// Links every registered option detail of the family to the current system, which
        /// GetOptionPrices(system) then filters on. Set the system before calling this.
        /// </summary>
        public void UseOptionFamily( string family ) {
            foreach ( var optionDetail in OptionDetails ) {
                if ( optionDetail.Family == family ) {
                    optionDetail.Systems.Add( CurrentContext.System );
                }
            }
        }

        /// <summary>
        /// Drops a zero-quantity line unless AllowZero was set, then merges it into a compatible
        /// line or appends it. Example: AddProduct(2, "X") then AddProduct(3, "X") in the same
        /// context leave one line of 5.
        /// </summary>
        private void  AppendQuoteLine( QuoteLine newLine ) {
            if ( newLine.AllowZero == false ) {
                if ( newLine.Quantity == 0 ) {
                    return;
                }
            }
            

            var line = GetCompatibleLine( newLine );

            if ( line == null ) {
                Lines.Add( newLine );
            }
            else {
                line.Quantity += newLine.Quantity;

                // Keeps unique lines at quantity 1 after merging.
                if (line.Unique) {
                    line.Quantity = 1;
                }
            }
        }

        /// <summary>
        /// Color is not compared, so lines differing only in color merge and keep the first line's
        /// color.
        /// </summary>
        private static bool AreCompabitleLines( QuoteLine lineA, QuoteLine lineB ) {
            return lineA.Product == lineB.Product &&
                lineA.Category == lineB.Category &&
                lineA.System == lineB.System &&
                lineA.Options == lineB.Options &&
                lineA.Included == lineB.Included &&
                lineA.AllowZero == lineB.AllowZero &&
                lineA.Unique == lineB.Unique;
        }
        
        /// <summary>
        /// Builds a fresh detail for one system from all lines of that system whose option matches,
        /// or from every line when the detail's Option is null. PriceBefore sums included totals
        /// and PriceAfter sums excluded ones. UnitPrice ends as the last matching line's price.
        /// </summary>
        private OptionDetail GetOptionPrice( OptionDetail optionDetail, string system ) {
            var newOptionDetail = new OptionDetail {
                Type = optionDetail.Type,
                Option = optionDetail.Option,
                System = system,
                Group = optionDetail.Group,
                Description = optionDetail.Description,
                Reference = optionDetail.Reference,
                Image = optionDetail.Image,
                TextFormat = optionDetail.TextFormat,
                SubTextFormat = optionDetail.SubTextFormat,
                ExtraSubText = optionDetail.ExtraSubText,
                LineCount = 0,
                LinesIncluded = 0,
                UnitPrice = 0,
            };

            foreach ( var line in AllLines ) {
                if ( line.System == system ) {
                    if ( line.Options == optionDetail.Option || optionDetail.Option == null ) {
                        newOptionDetail.LineCount++;
                        newOptionDetail.LinesIncluded += line.Included ? 1 : 0;
                        newOptionDetail.UnitPrice = line.UnitPrice;

                    newOptionDetail.PriceBefore += line.Included ? line.TotalPrice : 0;
                    newOptionDetail.PriceAfter += ! line.Included ? line.TotalPrice : 0;
                    }
                }
            }

            return newOptionDetail;
        }

        /// <summary>
        /// Adds a zero-quantity line that is kept. Because AllowZero is part of compatibility, it
        /// does not merge with the same product added without it.
        /// </summary>
        public void AddProduct0( string product) {
            Save();
            SetAllowZero(true);
            AddProduct(0, product);
            Restore();
        }
    }
}

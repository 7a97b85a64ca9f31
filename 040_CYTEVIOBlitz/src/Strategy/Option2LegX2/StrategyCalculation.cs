/*
 * Stateless spread arithmetic for a two-leg strategy, using signed, lot-weighted prices in which a
 * buy leg counts positive and a sell leg negative. GetMarketSpread turns the current book into a
 * spread per leg-1 lot. The four bidding-price methods invert that formula: given a benchmark
 * spread and the other leg's fill, they give the price the remaining leg needs. Each _SL variant
 * returns the negated result of its plain counterpart.
 */
using CYTEVIO.Base.Common;

namespace CYTEVIO.Blitz.Strategy.Option2LegX2
{
    public static class StrategyCalculation
    {
        /// <summary>
        /// A buy leg is priced at the best ask and a sell leg at the best bid, which is the side
        /// each would hit. Example: leg1 buys at ask 100 for 2 lots and leg2 sells at bid 40 for 4
        /// lots, giving (200 - 160) / 2 = 20. The leg-1 lot count is the divisor, so it must be
        /// nonzero.
        /// </summary>
        public static double GetMarketSpread(
            OrderSide orderSideLeg1,
            OrderSide orderSideLeg2, 
            IMarketDataContainerInfo marketDataContainerLeg1, 
            IMarketDataContainerInfo marketDataContainerLeg2,
            int orderQtyInLotsLeg1,
            int orderQtyInLotsLeg2)
        {
            double leg1AvailPrice = 0.0;
            int orderQtyLeg1 = orderQtyInLotsLeg1;
            double leg2AvailPrice = 0.0;
            int orderQtyLeg2 = orderQtyInLotsLeg2;
            //First Leg Order Side
            if (orderSideLeg1 == OrderSide.Buy)
                leg1AvailPrice = marketDataContainerLeg1.BestAskPrice;
            else
                leg1AvailPrice = marketDataContainerLeg1.BestBidPrice * -1;
            //Second Leg Order Side
            if (orderSideLeg2 == OrderSide.Buy)
                leg2AvailPrice = marketDataContainerLeg2.BestAskPrice;
            else
                leg2AvailPrice = marketDataContainerLeg2.BestBidPrice * -1;

            return (leg1AvailPrice * orderQtyLeg1 + leg2AvailPrice * orderQtyLeg2) / orderQtyLeg1;
        }

        public static double GetReferenceBiddingPriceLeg1(
            OrderSide orderSideLeg1, 
            OrderSide orderSideLeg2, 
            double benchmarkSpread, 
            double fillPriceLeg2,
            int orderQtyInLotsLeg1,
            int orderQtyInLotsLeg2)
        {
            double orderBiddingPriceLeg1 = 0.0;
            double orderQtyLeg1 = orderQtyInLotsLeg1;
            double orderSidePriceLeg2 = 0.0;
            double orderQtyLeg2 = orderQtyInLotsLeg2;

            //Second Leg Order Side
            if (orderSideLeg2 == OrderSide.Buy)
                orderSidePriceLeg2 = fillPriceLeg2;
            else
                orderSidePriceLeg2 = fillPriceLeg2 * -1;

            // Solves spread = (p1*q1 + s2*q2) / q1 for p1, where s2 is the signed leg-2 fill.
            // Example: benchmark 20, leg2 sold at 40 (s2 = -40), q1 = 2, q2 = 4 gives (40 + 160) /
            // 2 = 100, which matches the market-spread example. The result is the signed term and
            // is not adjusted for leg 1's side.
            orderBiddingPriceLeg1 = (benchmarkSpread * orderQtyLeg1 - orderSidePriceLeg2 * orderQtyLeg2) / orderQtyLeg1;
            return orderBiddingPriceLeg1;
        }

        public static double GetReferenceBiddingPriceLeg2(
            OrderSide orderSideLeg1,
            OrderSide orderSideLeg2, 
            double benchmarkSpread, 
            double fillPriceLeg1,
            int orderQtyInLotsLeg1,
            int orderQtyInLotsLeg2)
        {
            double orderSidePriceLeg1 = fillPriceLeg1;
            double orderQtyLeg1 = orderQtyInLotsLeg1;
            double orderBiddingPriceLeg2 = 0.0;
            double orderQtyLeg2 = orderQtyInLotsLeg2;

            if (orderSideLeg1 == OrderSide.Buy)
                orderSidePriceLeg1 = fillPriceLeg1;
            else
                orderSidePriceLeg1 = fillPriceLeg1 * -1;

            // The same formula solved for p2, so here the leg-2 lot count is the divisor. Example:
            // benchmark 20, leg1 bought at 100, q1 = 2, q2 = 4 gives (40 - 200) / 4 = -40, a
            // signed sell price of 40.
            orderBiddingPriceLeg2 = (benchmarkSpread * orderQtyLeg1 - orderSidePriceLeg1 * orderQtyLeg1) / orderQtyLeg2;

            return orderBiddingPriceLeg2;
        }

        public static double GetReferenceBiddingPriceLeg1_SL(
            OrderSide orderSideLeg1,
            OrderSide orderSideLeg2, 
            double benchmarkSpread, 
            double fillPriceLeg2,
            int orderQtyInLotsLeg1,
            int orderQtyInLotsLeg2)
        {
            double orderBiddingPriceLeg1 = 0.0;
            double orderQtyLeg1 = orderQtyInLotsLeg1;
            double orderSidePriceLeg2 = 0.0;
            double orderQtyLeg2 = orderQtyInLotsLeg2;

            //Second Leg Order Side
            if (orderSideLeg2 == OrderSide.Buy)
                orderSidePriceLeg2 = fillPriceLeg2;
            else
                orderSidePriceLeg2 = fillPriceLeg2 * -1;

            // The numerator is the plain leg-1 numerator with its sign flipped, so the result is
            // always the negation of GetReferenceBiddingPriceLeg1 for the same inputs; the earlier
            // example gives -100.
            orderBiddingPriceLeg1 = (orderSidePriceLeg2 * orderQtyLeg2 - benchmarkSpread * orderQtyLeg1) / orderQtyLeg1;
            return orderBiddingPriceLeg1;
        }

        public static double GetReferenceBiddingPriceLeg2_SL(
            OrderSide orderSideLeg1,
            OrderSide orderSideLeg2,
            double benchmarkSpread, 
            double fillPriceLeg1,
            int orderQtyInLotsLeg1,
            int orderQtyInLotsLeg2)
        {
            double orderSidePriceLeg1 = fillPriceLeg1;
            double orderQtyLeg1 = orderQtyInLotsLeg1;
            double orderBiddingPriceLeg2 = 0.0;
            double orderQtyLeg2 = orderQtyInLotsLeg2;

            if (orderSideLeg1 == OrderSide.Buy)
                orderSidePriceLeg1 = fillPriceLeg1;
            else
                orderSidePriceLeg1 = fillPriceLeg1 * -1;

            // Likewise the negation of GetReferenceBiddingPriceLeg2: the earlier example gives
            // (200 - 40) / 4 = 40.
            orderBiddingPriceLeg2 = (orderSidePriceLeg1 * orderQtyLeg1 - benchmarkSpread * orderQtyLeg1) / orderQtyLeg2;

            return orderBiddingPriceLeg2;
        }



    }
}

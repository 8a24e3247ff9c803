/*
 * Wraps a game state for two-player search: per-player legal moves, playing an action from a given
 * state, random playouts and goal scores. At each step the active player gets its actions and the
 * other player gets only the Wait action. Goals turn the state's Winner into scores, swapped when
 * Suicide is set.
 */
using System;
using System.Collections.Generic;

namespace QueryInterpreter.ConcreteSimulators
{
    public class LegalMoves
    {
        public List<int[]> Realizations = new List<int[]>();
    }

    public abstract class ISimulator
    {
        public static int PlayerIndex = 1;
        public static int MachineIndex = 0;

        public IGameState State;
        public LegalMoves[] AvailableMoves;
        public GameSimulatorStatus Status;
        public double[] MonteCarloGoals;
        //in a suicide game the player who makes the line loses
        public bool Suicide;

        private Random random = new Random();

        public void ComputeLegalMoves()
        {
            AvailableMoves = new[] { new LegalMoves(), new LegalMoves() };
            if (State.IsTerminal)
                return;

            var actions = State.Actions();
            // Actions can end the game itself when the mover has no moves, which leaves both move
            // lists empty.
            if (State.IsTerminal)
                return;

            AvailableMoves[State.ActivePlayerIndex].Realizations = actions;
            AvailableMoves[1 - State.ActivePlayerIndex].Realizations.Add(IGameState.Wait);
        }

        public void Synchronize(IGameState state)
        {
            // The clone gets its own board array, so Apply on State leaves the passed state's
            // board as it was.
            State = state.Clone();
        }

        //the state after the active player's action from the given state, with its legal moves
        public void Play(IGameState state, int[] action)
        {
            Synchronize(state);
            State.Apply(action);
            ComputeLegalMoves();
        }

        public double[] Goals()
        {
            if (State.Winner < 0)
                return new[] { 0.5, 0.5 };

            var goals = new double[2];
            // Example: Winner 0 gives {1, 0}, or {0, 1} when Suicide is set.
            goals[Suicide ? 1 - State.Winner : State.Winner] = 1;
            return goals;
        }

        public void MonteCarlo(int timeMs)
        {
            int start = Environment.TickCount;
            // The status is set first, so returning on timeout leaves TimeLimitExceeded and keeps
            // the previous MonteCarloGoals; the playout changes State in place.
            Status = GameSimulatorStatus.TimeLimitExceeded;

            while (!State.IsTerminal)
            {
                if (Environment.TickCount - start > timeMs)
                    return;

                var actions = State.Actions();
                // An empty list means Actions has just ended the game, so the loop stops.
                if (actions.Count > 0)
                {
                    State.Apply(actions[random.Next(actions.Count)]);
                }
            }

            MonteCarloGoals = Goals();
            Status = GameSimulatorStatus.OK;
        }
    }
}
